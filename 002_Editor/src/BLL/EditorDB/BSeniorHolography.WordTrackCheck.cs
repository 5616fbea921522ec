/*
 * Rewrites text and URL fields of MSeniorHolography records and writes the changed rows back to
 * the database. TrackURL splits a UUID list into batches and runs them in parallel. Each batch
 * applies WordEdit's per-column replacement to the rows it fetches and updates only rows where
 * some column changed. CheckPara reads every row, uses CheckCPNC to append a parameter to
 * TargetUrl and ProUrl, and updates the rows that changed. Both methods open a transaction first,
 * queue each changed row's GroupUUID in a TreeEditStatusFactory that is committed only after the
 * database commit, and release the writer in a finally block, while URLEditFun and UpdateTrackPara
 * work on a single model passed in.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高级防伪
    /// </summary>
    public partial class BSeniorHolography
    {
        #region 词库替换
        /// <summary>
        /// 词库替换-单条数据
        /// </summary>
        /// <param name="aModel"></param>
        /// <param name="aWordEdit"></param>
        /// <returns></returns>
        private static bool WordEdit(MSeniorHolography aModel, WordCommonEditModel aWordEdit)
        {
            // Becomes true once any listed column is replaced and then stays true, so it answers
            // whether the row needs writing back at all.
            bool aResult = false;
            try
            {
                // Each entry in Coloums names one property; a name not matched by any case falls
                // through the switch and is ignored. A continue inside the switch moves on to the
                // next column, not out of the loop.
                foreach (var aCol in aWordEdit.Coloums)
                {
                    switch (aCol)
                    {
                        case "Title": ///标题
                            // With IsSkipNull set, a null or empty field is left as it is and
                            // never passed to the helper; without it, empty values are offered for
                            // replacement too. The same rule holds for every case below.
                            if (aWordEdit.IsSkipNull && string.IsNullOrEmpty(aModel.Title))
                            {
                                continue;
                            }

                            // The new value is applied only when the helper reports Result true;
                            // otherwise the field keeps its old value and aResult is not touched.
                            WordEditResult titleResult = Editor.Domain.Common.WordEditHelper.WordEditCommon(aModel.Title, aWordEdit.CommonString);
                            if (!titleResult.Result)
                            {
                                continue;
                            }
                            aModel.Title = titleResult.NewValue;
                            aResult = true;
                            continue;
                        case "DescText": ///信息内容
                            if (aWordEdit.IsSkipNull && string.IsNullOrEmpty(aModel.DescText))
                            {
                                continue;
                            }

                            WordEditResult descTextResult = Editor.Domain.Common.WordEditHelper.WordEditCommon(aModel.DescText, aWordEdit.CommonString);
                            if (!descTextResult.Result)
                            {
                                continue;
                            }
                            aModel.DescText = descTextResult.NewValue;
                            aResult = true;
                            continue;
                        case "ShowUrl": ///防伪查询地址(公网)
                            if (aWordEdit.IsSkipNull && string.IsNullOrEmpty(aModel.ShowUrl))
                            {
                                continue;
                            }

                            WordEditResult showUrlResult = Editor.Domain.Common.WordEditHelper.WordEditCommon(aModel.ShowUrl, aWordEdit.CommonString);
                            if (!showUrlResult.Result)
                            {
                                continue;
                            }
                            aModel.ShowUrl = showUrlResult.NewValue;
                            aResult = true;
                            continue;
                        case "TargetUrl": ///内网地址
                            if (aWordEdit.IsSkipNull && string.IsNullOrEmpty(aModel.TargetUrl))
                            {
                                continue;
                            }

                            // TargetUrl and ProUrl go through WordEditCommonHttp instead of
                            // WordEditCommon; every other column uses WordEditCommon.
                            WordEditResult targetUrlResult = Editor.Domain.Common.WordEditHelper.WordEditCommonHttp(aModel.TargetUrl, aWordEdit.CommonString);
                            if (!targetUrlResult.Result)
                            {
                                continue;
                            }
                            aModel.TargetUrl = targetUrlResult.NewValue;
                            aResult = true;
                            continue;
                        case "Price": ///申请价格
                            if (aWordEdit.IsSkipNull && string.IsNullOrEmpty(aModel.Price))
                            {
                                continue;
                            }

                            WordEditResult priceResult = Editor.Domain.Common.WordEditHelper.WordEditCommon(aModel.Price, aWordEdit.CommonString);
                            if (!priceResult.Result)
                            {
                                continue;
                            }
                            aModel.Price = priceResult.NewValue;
                            aResult = true;
                            continue;
                        case "Text2":  ///自定义信息2
                            if (aWordEdit.IsSkipNull && string.IsNullOrEmpty(aModel.Text2))
                            {
                                continue;
                            }

                            WordEditResult text2Result = Editor.Domain.Common.WordEditHelper.WordEditCommon(aModel.Text2, aWordEdit.CommonString);
                            if (!text2Result.Result)
                            {
                                continue;
                            }
                            aModel.Text2 = text2Result.NewValue;
                            aResult = true;
                            continue;
                        case "Text3":  ///自定义信息3
                            if (aWordEdit.IsSkipNull && string.IsNullOrEmpty(aModel.Text3))
                            {
                                continue;
                            }

                            WordEditResult text3Result = Editor.Domain.Common.WordEditHelper.WordEditCommon(aModel.Text3, aWordEdit.CommonString);
                            if (!text3Result.Result)
                            {
                                continue;
                            }
                            aModel.Text3 = text3Result.NewValue;
                            aResult = true;
                            continue;
                        case "Attribute2":
                            if (aWordEdit.IsSkipNull && string.IsNullOrEmpty(aModel.Attribute2))
                            {
                                continue;
                            }

                            WordEditResult attribute2Result = Editor.Domain.Common.WordEditHelper.WordEditCommon(aModel.Attribute2, aWordEdit.CommonString);
                            if (!attribute2Result.Result)
                            {
                                continue;
                            }
                            aModel.Attribute2 = attribute2Result.NewValue;
                            aResult = true;
                            continue;
                        case "Attribute3":
                            if (aWordEdit.IsSkipNull && string.IsNullOrEmpty(aModel.Attribute3))
                            {
                                continue;
                            }

                            WordEditResult attribute3Result = Editor.Domain.Common.WordEditHelper.WordEditCommon(aModel.Attribute3, aWordEdit.CommonString);
                            if (!attribute3Result.Result)
                            {
                                continue;
                            }
                            aModel.Attribute3 = attribute3Result.NewValue;
                            aResult = true;
                            continue;
                        case "ProUrl":  ///宣传网址
                            if (aWordEdit.IsSkipNull && string.IsNullOrEmpty(aModel.ProUrl))
                            {
                                continue;
                            }

                            WordEditResult proUrlResult = Editor.Domain.Common.WordEditHelper.WordEditCommonHttp(aModel.ProUrl, aWordEdit.CommonString);
                            if (!proUrlResult.Result)
                            {
                                continue;
                            }
                            aModel.ProUrl = proUrlResult.NewValue;
                            aResult = true;
                            continue;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop early, but fields already replaced on aModel stay
                // replaced and aResult still counts them, so a partly edited model can come back
                // with true.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return aResult;
        }

        #endregion

        #region 网址替换
        /// <summary>
        /// 带UUID的网址替换
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="UUIDs"></param>
        /// <param name="aTemplate"></param>
        /// <returns></returns>
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            // The outer helper opens the run's transaction before the try block; from here on, the
            // finally block's ReleaseWriter runs on every exit, including the early cancel return.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            List<string> _UpdateColumns = null;
            DateTime _UpdateTime;//公共批量替换时间
            int _TaskTotalCount;//系列总数
            int _TaskCurrentCount;//当前计数
            // Shared by all parallel batches through the lambda and only ever changed from true to
            // false; once false, no batch edits further rows and the whole run is rolled back.
            bool _TaskResult = true;//执行结果

            try
            {
                // Cancelled before any work: returns Result false with nothing written.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // Tag, GroupUUID and LastUpdateTime are written for every changed row, because the
                // loop below may set Tag and always sets LastUpdateTime before the update.
                _UpdateColumns = new List<string>() { "Tag", "GroupUUID", "LastUpdateTime" };
                if (aTemplate.URLModel.Coloums != null)
                {
                    // The URL model's columns are added to the fixed three, and the update below
                    // writes this combined list for every changed row, while WordEdit decides
                    // which properties actually change.
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }
                // One timestamp shared by the whole run, so every row edited in this call gets the
                // same LastUpdateTime.
                _UpdateTime = DateTime.Now;
                _TaskTotalCount = UUIDs.Count;
                _TaskCurrentCount = 0;

                IEnumerable<List<long>> _splitList = Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount);

                // Parallel.ForEach returns only after every batch has finished, so the
                // commit-or-rollback decision below sees the final value of _TaskResult.
                ParallelLoopResult result = Parallel.ForEach(_splitList, new Action<List<long>>((aList) =>
                {
                    // Each parallel task writes through its own DBHelper on the account's shared
                    // connection, inside the run's transaction (a batch that began its own took the
                    // writer lock on its thread and never gave it back).
                    DBHelper _TaskDBHelper = new DBHelper(aKey);

                    // The list always holds exactly this one template, so the loop over j runs
                    // once.
                    List<MConditionTemplate> _ConditionTemplateList = new List<MConditionTemplate>();
                    _ConditionTemplateList.Add(aTemplate);

                    #region URL匹配替换
                    if (_ConditionTemplateList != null && _ConditionTemplateList.Count > 0)
                    {
                        for (int j = 0; j < _ConditionTemplateList.Count; j++)
                        {
                            // A template without a word-edit model or without columns has nothing
                            // to replace, so the batch does no reads and goes straight to its
                            // commit.
                            WordCommonEditModel _WordEdit = _ConditionTemplateList[0].WordCommonEditModel;
                            if (_WordEdit == null || _WordEdit.Coloums == null)
                            {
                                continue;
                            }
                            bool sync_TaskResult;
                            int _TaskJCurrentCount = 0;
                            // Runs at most EditorConfig.SkipPage passes, and the counter is
                            // incremented before the test: with SkipPage 3 the passes use counts
                            // 0, 1 and 2, then 3 < 3 stops it. With SkipPage 1 or less the body
                            // still runs once, and an empty read ends the loop early.
                            do
                            {
                                // Rows are read through the outer _DBHelper with this batch's
                                // UUIDs (aList) and template index 0, not through j.
                                List<MSeniorHolography> _ModelList = GetListByCondition(_DBHelper, aList, _ConditionTemplateList[0], 1);

                                // No rows for this batch's UUIDs under the template: the do loop
                                // ends and the batch moves on to its commit.
                                if (_ModelList == null || _ModelList.Count <= 0)
                                {
                                    sync_TaskResult = false;
                                    break;
                                }

                                foreach (MSeniorHolography item in _ModelList)
                                {
                                    // This break leaves only the foreach over rows; the do loop
                                    // still makes its next read, which hits this check again
                                    // before any edit.
                                    if (aComm.IsCancel || !_TaskResult)
                                    {
                                        break;
                                    }

                                    try
                                    {
                                        // WordEdit changes the fetched model in place and reports
                                        // whether any listed column changed; only then is the row
                                        // written.
                                        bool _ColChange = BSeniorHolography.WordEdit(item, _WordEdit);//词库替换

                                        if (_ColChange)
                                        {
                                            // Only a Default tag is promoted to Update; any other
                                            // tag is kept as read.
                                            if (item.Tag == ETagType.Default)
                                            {
                                                item.Tag = ETagType.Update;
                                            }
                                            item.LastUpdateTime = _UpdateTime;
                                            // The update command is built per changed row with
                                            // that row's UUID. It runs on the batch's own helper
                                            // connection and writes only the columns in
                                            // _UpdateColumns.
                                            using (DbCommand cmd = dal.GetUpdateCommand(_TaskDBHelper.Conn, item.UUID, _UpdateColumns.ToArray()))
                                            {
                                                dal.SetParameter(cmd, item, _UpdateColumns.ToArray());
                                                dal.ExecuteNonQuery(cmd);
                                            }
                                            // The group is queued only for rows that were actually
                                            // written, and the entry takes effect only through
                                            // _TreeStatus.Commit after the database commit.
                                            _TreeStatus.Add(EDataType.SeniorHolography, item.GroupUUID);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failure on one row marks the whole run failed; the
                                        // remaining rows of this batch and of every other batch
                                        // stop being edited at their next check.
                                        _TaskResult = false;
                                        //记录错误信息
                                        App.Logging.LogContext.GetLogger().Print.Error("BSeniorHolographyh.TrackURL", ex);
                                    }
                                }

                            } while ((_TaskJCurrentCount += 1) < EditorConfig.SkipPage);
                        }
                    }
                    #endregion
                    // The batch's writes are the run's: the outer rollback below undoes every batch.
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        // Returning from the lambda ends only this batch; batches already running
                        // go on until their own checks see the flag.
                        _TaskDBHelper.Rollback();
                        return;
                    }
                    _TaskDBHelper.Commit();
                }));

                // Checked once all batches are done, so a cancel or failure in any one of them
                // discards the whole run and reports Result false.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                _DBHelper.Commit();
                // Tree status is committed only after the database commit succeeds; if Commit
                // throws, the catch below runs and no group edits are recorded.
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                // An exception outside the per-row try, such as one from GetListByCondition or a
                // batch commit, arrives here wrapped in an AggregateException rethrown by
                // Parallel.ForEach, and the run is rolled back.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // Runs on every return path, including the cancel return before any work, so the
                // writer taken with the transaction is always given back.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        ///  高级防伪：描述内容内置网址替换
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aModel"></param>
        /// <returns></returns>
        public static bool URLEditFun(MSeniorHolography aSource, MConditionTemplate aModel)
        {
            // True when at least one URL column was rewritten on aSource.
            bool _result = false;
            try
            {
                // Only TargetUrl and ProUrl are handled; any other name in URLModel.Coloums is
                // ignored. A null Coloums list makes the foreach throw, which the catch turns into
                // a logged false.
                foreach (var item in aModel.URLModel.Coloums)
                {
                    switch (item)
                    {
                        case "TargetUrl":
                            // The whole template is handed to URLEditHttp, which decides the
                            // rewrite; the field is replaced only when it reports Result true.
                            URLEditResult targetUrlResult = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                            if (!targetUrlResult.Result)
                            {
                                continue;
                            }
                            aSource.TargetUrl = targetUrlResult.NewValue;
                            _result = true;
                            continue;
                        case "ProUrl":
                            URLEditResult proUrlResult = URLEditHelper.URLEditHttp(aSource.ProUrl, aModel);
                            if (!proUrlResult.Result)
                            {
                                continue;
                            }
                            aSource.ProUrl = proUrlResult.NewValue;
                            _result = true;
                            continue;
                    }
                }
                return _result;
            }
            catch (Exception ex)
            {
                // Returns the flag as it stood, so a column rewritten before the exception still
                // yields true.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return _result;
            }
        }
        #endregion

        #region 自动检测网址
        /// <summary>
        /// 自动检测网址
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aComm"></param>
        /// <param name="aCurrentCount"></param>
        public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            // The transaction and writer are taken before the cancel checks, so the finally block
            // releases the writer and reports progress even when the method returns at once.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return;
                }
                // Only these five columns are read per row; GroupUUID is carried through so it
                // goes back unchanged in the update and can be queued for the tree status.
                SqlColumn[] _SqlColumns = new SqlColumn[5]{ 
                        new SqlColumn(){ColumnName = "UUID",TableName = JW_SeniorHolography.TableName},
                        new SqlColumn(){ColumnName = "Tag",TableName = JW_SeniorHolography.TableName},
                        new SqlColumn(){ColumnName = "TargetUrl",TableName = JW_SeniorHolography.TableName},
                        new SqlColumn(){ColumnName = "ProUrl",TableName = JW_SeniorHolography.TableName},
                        new SqlColumn(){ColumnName = "GroupUUID",TableName = JW_SeniorHolography.TableName}

                    };
                // One fixed update list is reused for every row. LastUpdateTime is not read but is
                // set on each model before the update, and Tag goes back as read or promoted.
                string[] _UpdateColumn = new string[5] { "TargetUrl", "ProUrl", "Tag", "GroupUUID", "LastUpdateTime" };
                List<string> _checkName = new List<string> { "TargetUrl", "ProUrl" };
                DateTime _UpdateTime = DateTime.Now;
                bool _TaskResult = true;
                // The parameter appended to the URLs is built once per call from the configured
                // format and this account's key.
                string _defaultXLPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);

                if (aComm.IsCancel)
                {
                    return;
                }
                //为了使用只读游标
                using (DbCommand getCmd = dal.GetSelectCommand(_DBHelper.Conn, null, null, null, _SqlColumns))
                {
                    // Both write commands are built once with UUID 0 and reused for every row;
                    // each row sets its UUID parameter before executing.
                    using (DbCommand updateCmd = dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                    {
                        using (DbCommand defaultTagCmd = dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (DbDataReader reader = dal.ExecuteReader(getCmd))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        // Returning here leaves the using blocks, which dispose
                                        // the reader and commands; the finally block then releases
                                        // the writer and reports progress, and neither Commit nor
                                        // Rollback below is reached.
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MSeniorHolography item = new MSeniorHolography();
                                        // Only the five selected columns are filled; every other
                                        // property of the new model keeps its default.
                                        ReaderToModel(reader, item, _SqlColumns);
                                        //cpnc检测
                                        bool _ColTemplateChange = CheckCPNC(item, _defaultXLPara, _checkName);
                                        // Rows where neither URL gained the parameter are skipped:
                                        // no update, no tag reset and no tree entry.
                                        if (!_ColTemplateChange)
                                        {
                                            continue;
                                        }

                                        //获取检测情况
                                        List<ValidResult> validList = ToValid(aKey, item);
                                        List<LocalStatusModel> NewStatusList = null;
                                        if (validList != null && validList.Count > 0)
                                        {
                                            NewStatusList = new List<LocalStatusModel>();
                                            foreach (var vak in validList)
                                            {
                                                LocalStatusModel model = new LocalStatusModel();
                                                model.ColumnName = vak.ColumnName;
                                                model.ErrorCode = vak.ErrorCode;
                                                NewStatusList.Add(model);
                                            }
                                        }
                                        //旧字段存储
                                        if (item.Tag == ETagType.Default)
                                        {
                                            // A Default row becomes Update; rows already tagged
                                            // otherwise keep their tag.
                                            item.Tag = ETagType.Update;
                                        }
                                        item.LastUpdateTime = _UpdateTime;
                                        // The UUID is set separately because the command was
                                        // created with id 0.
                                        dal.SetParameter(updateCmd, nameof(JW_SeniorHolography.UUID), item.UUID);
                                        dal.SetParameter(updateCmd, item, _UpdateColumn);
                                        dal.ExecuteNonQuery(updateCmd);
                                        //消除异常
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            dal.SetParameter(defaultTagCmd, nameof(JW_SeniorHolography.UUID), item.UUID);
                                            dal.ExecuteNonQuery(defaultTagCmd);
                                        }

                                        // Queued only for rows actually updated, and held until
                                        // _TreeStatus.Commit after the database commit.
                                        _TreeStatus.Add(EDataType.SeniorHolography, item.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }
                // Reached only after the whole reader has been read; a cancel seen here discards
                // every update of the pass.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
            }
            catch (Exception ex)
            {
                // Any exception, including one from ReaderToModel or an update, rolls back every
                // row updated so far in this call.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error($"BSeniorHolography:CheckPara {nameof(JW_SeniorHolography.ProUrl)} {nameof(JW_SeniorHolography.TargetUrl)}", ex);
                return;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
                // Progress is reported after the writer is released, on success, cancel and
                // failure alike, as aCurrentCount against the command's MaxValue.
                aComm.ReportValue(aCurrentCount, aComm.MaxValue);
            }
        }

        /// <summary>
        /// CPNC检测
        /// </summary>
        /// <param name="aModel"></param>
        /// <param name="DefaultPara"></param>
        /// <param name="coloums"></param>
        private static bool CheckCPNC(MSeniorHolography aModel, string DefaultPara, List<string> coloums)
        {
            try
            {
                // True once either URL gets the parameter. For example, if TargetUrl is rewritten
                // and ProUrl's result is false, it returns true with only TargetUrl changed.
                bool _ColTemplateChange = false;

                // The cases use nameof, which yields the plain property names TargetUrl and
                // ProUrl, the same strings CheckPara passes in; any other name is ignored.
                foreach (var item in coloums)
                {
                    switch (item)
                    {
                        case nameof(JW_SeniorHolography.TargetUrl):
                            // AddUrlParameter reports through Result whether it produced a new
                            // value; only then is the field replaced.
                            URLEditResult t1Result = UrlParameterEditor.AddUrlParameter(aModel.TargetUrl, DefaultPara);
                            if (!t1Result.Result)
                            {
                                continue;
                            }
                            aModel.TargetUrl = t1Result.NewValue;
                            _ColTemplateChange = true;
                            continue;
                        case nameof(JW_SeniorHolography.ProUrl):
                            URLEditResult t2Result = UrlParameterEditor.AddUrlParameter(aModel.ProUrl, DefaultPara);
                            if (!t2Result.Result)
                            {
                                continue;
                            }
                            aModel.ProUrl = t2Result.NewValue;
                            _ColTemplateChange = true;
                            continue;
                    }
                }

                return _ColTemplateChange;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("BSeniorHolographyh.CheckCPNC", ex);
                // On an exception it returns false even if a URL was already changed on aModel, so
                // CheckPara skips the update for that row.
                return false;
            }
        }
        #endregion

        #region 指针网址
        /// <summary>
        /// 指针网址
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aModel"></param>
        /// <param name="aColumns"></param>
        /// <param name="aPCPara"></param>
        public static void UpdateTrackPara(DBKey aKey, MSeniorHolography aModel, List<string> aColumns, string aPCPara)
        {
            try
            {
                // A null model is ignored without logging.
                if (aModel == null)
                {
                    return;
                }
                //PC4地址
                RemoveTrackParaFromColumns(aModel, aColumns);

                // The removal step above runs whatever IsConv is set to. When IsConv is false, the
                // listed columns get only that step and the add step is skipped.
                if (!EditorConfig.IsConv)
                {
                    return;
                }

                //内网与外网地址加后缀(参数变更串+公网转内网方法类型+内网地址ID)
                AddTrackParaToColumns(aModel, aColumns, aPCPara);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, and the method returns nothing, so a caller
                // cannot tell whether the model was fully updated.
                App.Logging.LogContext.GetLogger().Print.Error("BSeniorHolography.UpdateTrackPara", ex);
            }
        }
        #endregion
    }
}
