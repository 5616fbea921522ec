/*
 * Bulk edits for the senior-detail rows, in two jobs. TrackURL loads the records whose UUIDs it is
 * given, rewrites their link columns through URLEditFun, and writes them back in parallel batches
 * inside one transaction. CheckPara scans the rows, runs FunCheck to add a parameter string built
 * from the account key to both URL columns, and updates each changed row. It also clears the row's
 * default tag when tag checking is on. Both jobs open a DBHelper transaction, flag changed groups
 * in a TreeEditStatusFactory, and commit or roll back at the end. They release the writer in a
 * finally block, and the static CRUD helpers at the bottom do the row writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Threading.Tasks;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.Common;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Editor.Domain.CommEnum;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 业务类 BSeniorDetail
    /// </summary>
    public partial class BSeniorDetail
    {
        /// <summary>
        /// Applies one shared text edit (aModel.CommonString) to each named column of aSource in
        /// place, and returns true when at least one column changed. Example: with Coloums [Title,
        /// ShowUrl], IsSkipNull true and an empty Title, Title is passed over, ShowUrl is edited,
        /// and the result is true only if the helper reports success for ShowUrl.
        /// </summary>
        private static bool WordEdit(MSeniorDetail aSource, WordCommonEditModel aModel)
        {
            bool _Result = false;
            try
            {
                #region 修改
                // Column names that match no case are ignored. A name listed twice is edited
                // twice, each pass working on the previous result.
                foreach (string _Coloum in aModel.Coloums)
                {
                    #region 编辑字段
                    switch (_Coloum)
                    {
                        case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.Title://标题
                            {
                                // Here continue leaves the switch and moves on to the next column.
                                // A break after a failed edit only leaves the switch, so either
                                // way the loop goes on.
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Title))
                                    continue;
                                WordEditResult _EditResult = WordEditHelper.WordEditCommon(aSource.Title, aModel.CommonString);
                                if (!_EditResult.Result)
                                    break;
                                aSource.Title = _EditResult.NewValue;
                                _Result = true;
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.DescText://高级相关备注
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.DescText))
                                    continue;
                                WordEditResult _EditResult = WordEditHelper.WordEditCommon(aSource.DescText, aModel.CommonString);
                                if (!_EditResult.Result)
                                    break;
                                aSource.DescText = _EditResult.NewValue;
                                _Result = true;
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.ShowUrl://详细BTN链接
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl))
                                    continue;
                                WordEditResult _EditResult = WordEditHelper.WordEditCommon(aSource.ShowUrl, aModel.CommonString);
                                if (!_EditResult.Result)
                                    break;
                                aSource.ShowUrl = _EditResult.NewValue;
                                _Result = true;
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.TargetUrl://高级模板覆盖跳转
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl))
                                    continue;
                                // The two URL columns (TargetUrl here, SubpathUrl below) go
                                // through the Http variant of the helper. The plain-text columns
                                // use WordEditCommon.
                                WordEditResult _EditResult = WordEditHelper.WordEditCommonHttp(aSource.TargetUrl, aModel.CommonString);
                                if (!_EditResult.Result)
                                    break;
                                aSource.TargetUrl = _EditResult.NewValue;
                                _Result = true;
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH11://子标题下链接1标题
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.SubpathH11))
                                    continue;
                                WordEditResult _EditResult = WordEditHelper.WordEditCommon(aSource.SubpathH11, aModel.CommonString);
                                if (!_EditResult.Result)
                                    break;
                                aSource.SubpathH11 = _EditResult.NewValue;
                                _Result = true;
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH12://子标题下链接2标题
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.SubpathH12))
                                    continue;
                                WordEditResult _EditResult = WordEditHelper.WordEditCommon(aSource.SubpathH12, aModel.CommonString);
                                if (!_EditResult.Result)
                                    break;
                                aSource.SubpathH12 = _EditResult.NewValue;
                                _Result = true;
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH13://子标题下链接3标题
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.SubpathH13))
                                    continue;
                                WordEditResult _EditResult = WordEditHelper.WordEditCommon(aSource.SubpathH13, aModel.CommonString);
                                if (!_EditResult.Result)
                                    break;
                                aSource.SubpathH13 = _EditResult.NewValue;
                                _Result = true;
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH1Des1://子标题下链接1描述
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.SubpathH1Des1))
                                    continue;
                                WordEditResult _EditResult = WordEditHelper.WordEditCommon(aSource.SubpathH1Des1, aModel.CommonString);
                                if (!_EditResult.Result)
                                    break;
                                aSource.SubpathH1Des1 = _EditResult.NewValue;
                                _Result = true;
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH1Des2://子标题下链接2描述
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.SubpathH1Des2))
                                    continue;
                                WordEditResult _EditResult = WordEditHelper.WordEditCommon(aSource.SubpathH1Des2, aModel.CommonString);
                                if (!_EditResult.Result)
                                    break;
                                aSource.SubpathH1Des2 = _EditResult.NewValue;
                                _Result = true;
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH1Des3://子标题下链接3描述
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.SubpathH1Des3))
                                    continue;
                                WordEditResult _EditResult = WordEditHelper.WordEditCommon(aSource.SubpathH1Des3, aModel.CommonString);
                                if (!_EditResult.Result)
                                    break;
                                aSource.SubpathH1Des3 = _EditResult.NewValue;
                                _Result = true;
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathUrl://子标题下链接
                            {
                                //跳过空值
                                if (!aModel.IsSkipNull || !string.IsNullOrEmpty(aSource.SubpathUrl))
                                {
                                    // The test is written the other way round from the other
                                    // cases, but it has the same effect: an empty SubpathUrl is
                                    // left alone only when IsSkipNull is set.
                                    WordEditResult _EditResult = WordEditHelper.WordEditCommonHttp(aSource.SubpathUrl, aModel.CommonString);
                                    if (_EditResult.Result)
                                    {
                                        aSource.SubpathUrl = _EditResult.NewValue;
                                        _Result = true;
                                    }
                                }
                                break;
                            }
                    }
                    #endregion
                }
                #endregion
            }
            catch (Exception ex)
            {
                // After a logged exception the method still returns what _Result held so far.
                // Columns edited before the exception keep their new values.
                LogContext.GetLogger().Print.Error(ex);
            }
            return _Result;
        }
        #region TrackURL

        /// <summary>
        /// Rewrites the tracking links of the given records in parallel batches, all in the run's
        /// transaction. The result is true only when the task was not cancelled and every
        /// batch read and updated all of its records.
        /// </summary>
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            // The run's own helper starts the transaction that the batches write into. The finally
            // block at the end releases its writer on every path, including the early cancel
            // return.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                // A task cancelled before any work returns false without reading or writing
                // anything.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // Tag and LastUpdateTime are always written, plus every column the template edits.
                // Example: with URLModel.Coloums [TargetUrl], each row is updated on Tag,
                // LastUpdateTime and TargetUrl only.
                List<string> _UpdateColumns = new List<string>()
                    {
                        Editor.Domain.EditorDB.TableColumn.CSeniorDetail.Tag,
                        Editor.Domain.EditorDB.TableColumn.CSeniorDetail.LastUpdateTime,
                    };
                // If Coloums is null, URLEditFun throws inside its own try on every record and
                // returns false, so every record is skipped and nothing is updated.
                if (aTemplate.URLModel.Coloums != null)
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                // One timestamp is taken for the whole run, so every row updated by this call gets
                // the same LastUpdateTime.
                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = UUIDs.Count;
                int _TaskCurrentCount = 0;
                // This flag is shared by every batch. When one batch fails, the others stop at
                // their next record and the run as a whole rolls back. The UUIDs are split into
                // groups by EditorConfig.TaskCount, and the groups are handled in parallel.
                bool _TaskResult = true;
                //并行处理，分批处理
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount), aBach =>
                {
                    // Each batch builds its own key, helper and tree status from a copy of aKey; it
                    // writes on the account's shared connection, inside the run's transaction (a
                    // batch that began its own waited on another thread for the writer lock the run
                    // holds).
                    DBKey _ConnKey = new DBKey() { DBType = aKey.GetDBType(), Key = aKey.Key };
                    DBHelper _ConnDBHelper = new DBHelper(_ConnKey);
                    TreeEditStatusFactory _ConnTreeStatus = new TreeEditStatusFactory(_ConnKey);
                    try
                    {
                        foreach (long _UUID in aBach)
                        {
                            #region 数据获取
                            // Cancel is checked before the record is counted, and the failure flag
                            // after it. So a batch stopped by another batch's failure still counts
                            // the record it stopped on.
                            if (aComm.IsCancel)
                                break;
                            _TaskCurrentCount++;
                            if (!_TaskResult)
                                break;
                            MSeniorDetail _DModel = new MSeniorDetail();
                            // A UUID with no row counts as a failure: it rolls back, sets the
                            // shared flag and ends this batch.
                            _DModel = GetByIndex(_ConnDBHelper.Conn, _UUID);
                            int rr = _DModel == null ? 0 : 1;
                            if (rr != 1)
                            {
                                _ConnDBHelper.Rollback();
                                _TaskResult = false;
                                break;
                            }
                            #endregion

                            // Records whose link columns the template leaves unchanged are
                            // skipped. They keep their old Tag and LastUpdateTime and do not mark
                            // their group.
                            if (!URLEditFun(_DModel, aTemplate))
                            {
                                continue;
                            }

                            #region 更新操作
                            _DModel.LastUpdateTime = _UpdateTime;

                            // Only a Default tag becomes Update. Any other tag value is kept as it
                            // is.
                            if (_DModel.Tag == ETagType.Default)
                            {
                                _DModel.Tag = ETagType.Update;
                            }
                            // The WHERE clause matches the single UUID, and only the columns in
                            // _UpdateColumns are written.
                            int _Result = BSeniorDetail.Update(_ConnDBHelper.Conn, new List<SqlWhere>() { iSeniorDetail.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorDetail.UUID, _DModel.UUID) }, new List<MSeniorDetail>() { _DModel }, _UpdateColumns.ToArray());

                            // Exactly one row must change. Update returns -1 after an exception
                            // and 0 when no row matches, and both count as failure.
                            if (_Result != 1)
                            {
                                _ConnDBHelper.Rollback();
                                _TaskResult = false;
                                break;
                            }
                            #endregion
                            //变色
                            _ConnTreeStatus.Add(EDataType.SeniorDetail, _DModel.GroupUUID);
                        }
                        // The batch's writes are the run's: the outer rollback below undoes every
                        // batch on a cancel or a failure.
                        _ConnDBHelper.Commit();
                        // The changed groups are recorded only after the batch's commit call. A
                        // batch that fails before this point leaves no marks.
                        _ConnTreeStatus.Commit();
                    }
                    catch (Exception ex)
                    {
                        // An exception in a batch is logged and marks the whole run failed, rather
                        // than spreading out of Parallel.ForEach.
                        LogContext.GetLogger().Print.Error(ex);
                        _ConnDBHelper.Rollback();
                        _TaskResult = false;
                    }
                    finally
                    {
                        _ConnDBHelper.ReleaseWriter();
                        // Progress is reported once per batch, as the shared count of records
                        // touched so far out of all UUIDs.
                        aComm.ReportValue(_TaskCurrentCount, UUIDs.Count, null);
                    }
                });
                // The outcome is decided only after every batch has ended. A cancel or any batch
                // failure rolls back the run's transaction and returns false.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // Commit happens only when all batches succeeded. The tree marks are committed
                // after the data.
                _DBHelper.Commit();
                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                // Exceptions outside the batches, such as in setup or from Parallel.ForEach
                // itself, roll back and return false.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// URL修改
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aModel"></param>
        /// <returns></returns>
        public static bool URLEditFun(MSeniorDetail aSource, MConditionTemplate aModel)
        {
            // Rewrites TargetUrl and SubpathUrl, if they are listed in the template's
            // URLModel.Coloums, through URLEditHelper.URLEditHttp, and returns true if either one
            // changed. Other listed columns are ignored.
            bool _Result = false;
            try
            {
                foreach (string a in aModel.URLModel.Coloums)
                {
                    switch (a)
                    {
                        case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.TargetUrl://高级模板覆盖跳转
                            {
                                // The whole template is passed on. What is rewritten is decided by
                                // URLEditHelper, not here.
                                URLEditResult _EditResult = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                                if (!_EditResult.Result)
                                    break;
                                aSource.TargetUrl = _EditResult.NewValue;
                                _Result = true;
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathUrl://子标题下链接
                            {
                                URLEditResult _EditResult = URLEditHelper.URLEditHttp(aSource.SubpathUrl, aModel);
                                if (_EditResult.Result)
                                {
                                    aSource.SubpathUrl = _EditResult.NewValue;
                                    _Result = true;
                                }
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                // After a logged exception the result so far is returned, so a column changed
                // before the exception still makes the method return true.
                LogContext.GetLogger().Print.Error(ex);
            }
            return _Result;
        }

        /// <summary>
        /// Adds the account's parameter string to the URL columns of each row the select command
        /// returns, all in one transaction. aCurrentCount is only used for the progress report in
        /// the finally block.
        /// </summary>
        public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            #region 读取参数
            try
            {
                // Cancel is checked both before and after the setup, and again for each row read.
                if (aComm.IsCancel)
                    return;
                // Only these four columns are read. They are the ones FunCheck and the update
                // need.
                SqlColumn[] _Columns =
                    new SqlColumn[]
                    {
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CSeniorDetail.UUID,TableName=JW_SeniorDetail.TableName },
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CSeniorDetail.Tag,TableName=JW_SeniorDetail.TableName },
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CSeniorDetail.TargetUrl,TableName=JW_SeniorDetail.TableName },
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathUrl,TableName=JW_SeniorDetail.TableName },
                    };
                // These are the columns the update writes: the two URLs that FunCheck may change,
                // plus Tag and LastUpdateTime.
                string[] _ColumnNames = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorDetail.TargetUrl, Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathUrl,Editor.Domain.EditorDB.TableColumn.CSeniorDetail.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorDetail.LastUpdateTime };
                // FunCheck edits only the columns in this list.
                List<string> _URLColums = new List<string>() { Editor.Domain.EditorDB.TableColumn.CSeniorDetail.TargetUrl, Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathUrl };
                DateTime _UpdateTime = DateTime.Now;
                bool _Result = true;
                // The parameter string is a configured format filled in with the account key, so
                // each account adds its own value.
                string _White = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                if (aComm.IsCancel)
                    return;

                // The select, update and default-tag commands are built once and reused for every
                // row. Only their parameters change from row to row.
                using (DbCommand _SelectComm = iSeniorDetail.GetSelectCommand(_DBHelper.Conn, null, null, null, _Columns))
                {
                    using (DbCommand _UpdateComm = iSeniorDetail.GetUpdateCommand(_DBHelper.Conn, 0, _ColumnNames))
                    {
                        using (DbCommand _DefaultTagComm = iSeniorDetail.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (DbDataReader _Reader = iSeniorDetail.ExecuteReader(_SelectComm))
                            {
                                // A null reader means no rows are processed, and the code goes on
                                // to the commit below.
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        // These returns leave in the middle of the reader loop.
                                        // The finally block still runs, releasing the writer and
                                        // reporting progress.
                                        if (!_Result)
                                            return;
                                        if (aComm.IsCancel)
                                            return;
                                        MSeniorDetail _DModel = new MSeniorDetail();
                                        ReaderToModel(_Reader, _DModel, _Columns);

                                        #region 添加判断

                                        // Rows where FunCheck changes neither URL are skipped with
                                        // no write and no tag change.
                                        if (!FunCheck(_DModel, _White, _URLColums))
                                        {
                                            continue;
                                        }

                                        #endregion

                                        #region 修改操作
                                        List<ValidResult> _ValidResults = ToValid(aKey, _DModel);
                                        List<LocalStatusModel> LocalStatuss = null;
                                        if (_ValidResults != null && _ValidResults.Count > 0)
                                        {
                                            LocalStatuss = new List<LocalStatusModel>();
                                            foreach (ValidResult _rs in _ValidResults)
                                            {
                                                LocalStatusModel _Model = new LocalStatusModel();
                                                _Model.ColumnName = _rs.ColumnName;
                                                _Model.ErrorCode = _rs.ErrorCode;
                                                LocalStatuss.Add(_Model);
                                            }
                                        }

                                        // As in TrackURL, only a Default tag is promoted to
                                        // Update.
                                        if (_DModel.Tag == ETagType.Default)
                                        {
                                            _DModel.Tag = ETagType.Update;
                                        }

                                        // Every row changed by this call shares the timestamp
                                        // taken before the scan.
                                        _DModel.LastUpdateTime = _UpdateTime;

                                        // The key parameter is set first. Then the four value
                                        // columns are set from the model before the prepared
                                        // update runs.
                                        iSeniorDetail.SetParameter(_UpdateComm, Editor.Domain.EditorDB.TableColumn.CSeniorDetail.UUID, _DModel.UUID);
                                        iSeniorDetail.SetParameter(_UpdateComm, _DModel, _ColumnNames);
                                        iSeniorDetail.ExecuteNonQuery(_UpdateComm);

                                        //清除默认标注信息

                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            // The default-tag command runs for the row only when
                                            // EditorConfig.IgnoreTagCheck is 0.
                                            iSeniorDetail.SetParameter(_DefaultTagComm, Editor.Domain.EditorDB.TableColumn.CSeniorDetail.UUID, _DModel.UUID);
                                            iSeniorDetail.ExecuteNonQuery(_DefaultTagComm);
                                        }
                                        //变色
                                        _TreeStatus.Add(EDataType.SeniorDetail, _DModel.GroupUUID);

                                        #endregion
                                    }
                                }
                            }
                        }
                    }
                }
                // Data and tree marks are committed together only if the scan was not cancelled.
                // Otherwise the transaction is rolled back.
                if (aComm.IsCancel || !_Result)
                {
                    _DBHelper.Rollback();
                }
                else
                {
                    _DBHelper.Commit();
                    _TreeStatus.Commit();
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere in the scan is logged under the CheckPara tag and rolls
                // back every row changed so far.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error("CheckPara", ex);
            }
            finally
            {
                _DBHelper.ReleaseWriter();
                // The progress report is sent on every exit path, using the count the caller
                // passed in and the task's own maximum.
                aComm.ReportValue(aCurrentCount, aComm.MaxValue, null);
            }


            #endregion


        }

        /// <summary>
        /// Adds aWhite to TargetUrl and SubpathUrl of aSource through AddUrlParameter, in place. It
        /// returns true if either value changed. On an exception it returns false even if a column
        /// was already changed, so CheckPara skips that row.
        /// </summary>
        private static bool FunCheck(MSeniorDetail aSource, string aWhite, List<string> aColumns)
        {
            try
            {
                bool Result = false;
                foreach (string a in aColumns)
                {
                    switch (a)
                    {
                        case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.TargetUrl://高级模板覆盖跳转
                            {
                                // A false Result from the helper leaves the column as it was, and
                                // the loop moves on to the next column.
                                URLEditResult _ER = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aSource.TargetUrl, aWhite);
                                if (!_ER.Result)
                                    break;
                                aSource.TargetUrl = _ER.NewValue;
                                Result = true;
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathUrl://子标题下链接
                            {
                                URLEditResult _ER = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aSource.SubpathUrl, aWhite);
                                if (_ER.Result)
                                {
                                    aSource.SubpathUrl = _ER.NewValue;
                                    Result = true;
                                }
                                break;
                            }
                    }
                }
                return Result;
            }
            catch (Exception ex)
            {
                // Logged under the FunCheck tag. The partly edited model is not written, because
                // the caller treats false as "skip".
                LogContext.GetLogger().Print.Error("FunCheck", ex);
                return false;
            }
        }


        /// <summary>
        /// 更新参数跳转 -- 监测
        /// </summary>
        public static void UpdateTrackPara(DBKey aKey,MSeniorDetail aModel, List<string> aColumns,string aPCPara)
        {
            try
            {
                // A null model is ignored. Nothing is stripped and nothing is added.
                if (aModel == null)
                    return;

                #region 填充新参数
                // Removal always runs, whatever EditorConfig.IsConv is set to.
                RemoveTrackParaFromColumns(aModel, aColumns);
                #endregion

                #region 转链
                // With IsConv off, the method ends here, so the columns keep only the result of
                // the removal step. aPCPara is added only when IsConv is on.
                if (!EditorConfig.IsConv)
                    return;
                AddTrackParaToColumns(aModel, aColumns, aPCPara);
                #endregion
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("UpdateTrackPara", ex);
            }
        }
        #endregion




        #region static - 增删查改

        /// <summary>
        /// 插入多项
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aList"></param>
        /// <returns></returns>
        public static int Insert(DbConnection aConn, List<MSeniorDetail> aList)
        {
            // Inserts each model with one reusable command and returns the total rows affected. An
            // empty list returns 0. On an exception it returns -1, and rows inserted before it are
            // not undone here.
            try
            {
                int _Result = 0;
                // The command is built once and its parameters are reset for each model. Example:
                // three models that each insert one row give 3.
                DbCommand _CommandInsert = iSeniorDetail.GetInsertCommand(aConn);
                foreach (MSeniorDetail _Model in aList)
                {
                    iSeniorDetail.SetParameter(_CommandInsert, _Model);
                    int r = iSeniorDetail.ExecuteNonQuery(_CommandInsert);
                    _Result = _Result + r;
                }
                return _Result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // -1 tells the caller the whole call failed, even if some rows were already
                // written.
                return -1;
            }
        }

        /// <summary>
        /// 插入或替换多项
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aList"></param>
        /// <returns></returns>
        public static int Replace(DbConnection aConn, List<MSeniorDetail> aList)
        {
            // Same loop and return rules as Insert, but each model goes through the replace
            // command, which inserts the row or replaces it.
            try
            {
                int _Result = 0;
                DbCommand _CommandReplace = iSeniorDetail.GetReplaceCommand(aConn);
                foreach (MSeniorDetail _Model in aList)
                {
                    iSeniorDetail.SetParameter(_CommandReplace, _Model);
                    int r = iSeniorDetail.ExecuteNonQuery(_CommandReplace);
                    _Result = _Result + r;
                }
                return _Result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 删除SQL多项（Where）
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <returns></returns>
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // Deletes every row that matches aWheres in one command. It returns the number of
                // rows deleted, or -1 on an exception.
                DbCommand _CommandDelete = iSeniorDetail.GetDeleteCommand(aConn, aWheres);
                return iSeniorDetail.ExecuteNonQuery(_CommandDelete);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 修改多项（Where）
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <param name="aValueList"></param>
        /// <param name="aValueColumns"></param>
        /// <returns></returns>
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MSeniorDetail> aValueList, params string[] aValueColumns)
        {
            try
            {
                int _Result = 0;
                // One command holds the WHERE clause and the value columns. Each model then sets
                // only those columns before running it, and the row counts are added up.
                DbCommand _CommandUpdate = iSeniorDetail.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (MSeniorDetail _Model in aValueList)
                {
                    // Only the properties named in aValueColumns are copied from the model. Other
                    // properties are not written.
                    iSeniorDetail.SetParameter(_CommandUpdate, _Model, aValueColumns);
                    int _Query = iSeniorDetail.ExecuteNonQuery(_CommandUpdate);
                    _Result = _Result + _Query;
                }
                return _Result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 修改项（Where）
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <param name="aValue"></param>
        /// <param name="aValueColumn"></param>
        /// <returns></returns>
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // Sets the single column aValueColumn to aValue in every row matching aWheres. It
                // returns the rows changed, or -1 on an exception.
                DbCommand _CommandUpdate = iSeniorDetail.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });
                iSeniorDetail.SetParameter(_CommandUpdate, aValueColumn, aValue);
                return iSeniorDetail.ExecuteNonQuery(_CommandUpdate);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        #endregion
    }
}
