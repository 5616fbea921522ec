/*
 * Applies bulk edits to SeniorIosDetail rows inside one database transaction. ImageEdit sets one
 * image path on chosen picture columns, TrackURL rewrites URL columns through a condition
 * template, and CheckPara appends a default tracking parameter to each row's TargetUrl. Each bulk
 * method gets a row, lets a per-row function (ImageEditFun, URLEditFun, CheckURLField) change the
 * model in memory and report whether anything changed, and writes back only changed rows, setting
 * Tag and LastUpdateTime and recording the row's GroupUUID in a TreeEditStatusFactory. The
 * database commit comes before the tree status commit, and ReleaseWriter runs in every finally
 * block. UpdateTrackPara is a separate single-model entry that runs the domain update and, when
 * conversion is enabled, the parameter update.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高级IOS描述信息业务逻辑层
    /// </summary>
    public partial class BSeniorIosDetail
    {
        #region 基础方法 

        /// <summary>
        /// 常规编辑操作：图片编辑
        /// </summary>
        /// <returns></returns>
        public static AdvEditResult ImageEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ImageEditModel aData)
        {
            // The transaction is begun before the try block, so every path below, including the
            // early cancel return, ends in the finally block that calls ReleaseWriter. Only the
            // cancel-after-loop and exception paths call Rollback.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            // Collects the GroupUUID of each changed row. It is committed only after the database
            // commit, so a rolled-back run never commits its group statuses.
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();
            try
            {
                // A cancel requested before any work returns false without reading or writing a
                // row.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // Tag and LastUpdateTime are always written along with the chosen
                // image columns, so that the tag promotion and the timestamp below reach the
                // database.
                var _UpdateColumns = new List<string>() { "Tag", "LastUpdateTime" };
                // aData.Coloums decides both which columns the update command writes and which
                // fields ImageEditFun compares. A name that ImageEditFun does not handle is still
                // put in the update list.
                _UpdateColumns.AddRange(aData.Coloums);
                // One timestamp is taken for the whole run, so every row changed in this call gets
                // the same LastUpdateTime.
                DateTime _UpdateTime = DateTime.Now;

                #region 并行处理

                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                // Cleared when a cancel is seen after a chunk. It is checked together with
                // IsCancel once the loop ends.
                bool _TaskResult = true;

                // The ids are split into chunks of EditorConfig.TaskCount and the chunks run in
                // turn, one at a time. All chunks share one connection and one transaction.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 1 }, aIdlist =>
                {
                    // The update and tag commands are built once per chunk and reused for every id
                    // in it, with parameters set again for each row.
                    using (DbCommand _UpdateCommand = s_ISeniorIosDetail.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    {
                        using (DbCommand _DefaultTagCommand = s_ISeniorIosDetail.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            foreach (long item in aIdlist)
                            {
                                // The UUID parameter is bound to the id taken from the list,
                                // before the row itself is loaded.
                                s_ISeniorIosDetail.SetParameter(_UpdateCommand, "UUID", item);
                                MSeniorIosDetail _goalItem = GetByIndex(_DBHelper.Conn, item);
                                // A row whose chosen fields already hold the new path makes
                                // ImageEditFun return false and is skipped: no update, no tag
                                // change and no tree status.
                                if (ImageEditFun(_goalItem, aData))
                                {
                                    // Only an Original tag is promoted to Update. Any other
                                    // tag is kept.
                                    if (_goalItem.Tag == ETagType.Default)
                                    {
                                        _goalItem.Tag = ETagType.Update;
                                    }
                                    _goalItem.LastUpdateTime = _UpdateTime;
                                    // Binds the columns in the update list from the edited model,
                                    // which carries the new image fields, Tag and LastUpdateTime.
                                    s_ISeniorIosDetail.SetParameter(_UpdateCommand, _goalItem, _UpdateColumns.ToArray());
                                    s_ISeniorIosDetail.ExecuteNonQuery(_UpdateCommand);
                                    // When IgnoreTagCheck is 0, the default-tag command runs for
                                    // the same UUID right after the update. Any other value skips
                                    // it.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        s_ISeniorIosDetail.SetParameter(_DefaultTagCommand, "UUID", _goalItem.UUID);
                                        s_ISeniorIosDetail.ExecuteNonQuery(_DefaultTagCommand);
                                    }
                                    // Records the row's GroupUUID for the tree status, which is
                                    // committed only if the transaction commits.
                                    _TreeStatus.Add(EDataType.SeniorIosDetail, _goalItem.GroupUUID);
                                }
                            }
                            // Progress is added once per finished chunk: with 1000 ids and chunks
                            // of 250, 250, 500, 750 and 1000 of 1000, in whatever order the chunks
                            // finish.
                            Interlocked.Add(ref _TaskCurrentCount, aIdlist.Count());
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            // Setting the flag does not stop the chunks still queued. Their writes
                            // are undone by the rollback after the loop.
                            if (aComm.IsCancel)
                            {
                                _TaskResult = false;
                            }
                        }
                    }


                });

                #endregion

                //当出现错误或是停止的操作回滚
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                //全部成功后提交
                _DBHelper.Commit();
                // The tree status is committed only after the database commit has returned.
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                // An exception from any chunk reaches here, wrapped by Parallel.ForEach in an
                // AggregateException. The whole transaction is rolled back, including chunks that
                // had finished.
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
        /// 图片编辑的具体实现方法
        /// </summary>
        public static bool ImageEditFun(MSeniorIosDetail aSource, ImageEditModel aModel)
        {
            // Returns true once any listed column receives a new value. Columns whose value
            // already equals ImagePath are left alone. Example: Coloums {"Pic1Img","Pic2Img"},
            // with Pic1Img already equal to the path and Pic2Img different, sets only Pic2Img and
            // returns true.
            bool result = false;
            try
            {
                // Each name is handled on its own. A repeated name finds no difference the second
                // time, and an unknown name falls to the default case.
                foreach (string column in aModel.Coloums)
                {
                    switch (column)
                    {
                        case "PicImg":
                            // PicImg is replaced only when AppLibRelations is null, empty or the
                            // literal "无". A row with any other relation value keeps its PicImg
                            // even if it differs from the path.
                            if ((string.IsNullOrEmpty(aSource.AppLibRelations) || aSource.AppLibRelations.Equals("无")) && aSource.PicImg != aModel.ImagePath)
                            {
                                aSource.PicImg = aModel.ImagePath;
                                result = true;
                            }
                            break;
                        case "Pic1Img":
                            if (aSource.Pic1Img != aModel.ImagePath)
                            {
                                aSource.Pic1Img = aModel.ImagePath;
                                result = true;
                            }
                            break;
                        case "Pic2Img":
                            if (aSource.Pic2Img != aModel.ImagePath)
                            {
                                aSource.Pic2Img = aModel.ImagePath;
                                result = true;
                            }
                            break;

                        case "Pic3Img":
                            if (aSource.Pic3Img != aModel.ImagePath)
                            {
                                aSource.Pic3Img = aModel.ImagePath;
                                result = true;
                            }
                            break;
                        case "Pic4Img":
                            if (aSource.Pic4Img != aModel.ImagePath)
                            {
                                aSource.Pic4Img = aModel.ImagePath;
                                result = true;
                            }
                            break;
                        case "Pic5Img":
                            if (aSource.Pic5Img != aModel.ImagePath)
                            {
                                aSource.Pic5Img = aModel.ImagePath;
                                result = true;
                            }
                            break;
                        case "Pic6Img":
                            if (aSource.Pic6Img != aModel.ImagePath)
                            {
                                aSource.Pic6Img = aModel.ImagePath;
                                result = true;
                            }
                            break;
                        default:
                            break;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                // If an exception is thrown part-way, fields already set on aSource stay set and
                // the result so far is returned. The caller can then still write a partly edited
                // row.
                LogContext.GetLogger().Print.Error(ex);
                return result;
            }
        }


        /// <summary>
        /// 常规编辑操作：普通模式URL编辑
        /// </summary>
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            // Follows the same transaction pattern as ImageEdit. The transaction is begun before
            // the try, rolled back on cancel or exception, and committed together with the tree
            // status on success, and the writer is released in finally.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                var _UpdateColumns = new List<string>() { "Tag", "LastUpdateTime" };
                // Without URL columns, only Tag and LastUpdateTime go into the update
                // column list.
                if (aTemplate.URLModel.Coloums != null)
                {
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }
                DateTime _UpdateTime = DateTime.Now;

                #region 并行处理

                int _TaskTotalCount = UUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // Chunks of EditorConfig.TaskCount ids run one at a time on the shared connection
                // and transaction.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 1 }, aIdlist =>
                {
                    using (DbCommand _UpdateCommand = s_ISeniorIosDetail.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    {
                        using (DbCommand _DefaultTagCommand = s_ISeniorIosDetail.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            foreach (long item in aIdlist)
                            {
                                s_ISeniorIosDetail.SetParameter(_UpdateCommand, "UUID", item);
                                MSeniorIosDetail _goalItem = GetByIndex(_DBHelper.Conn, item);
                                // URLEditFun changes the in-memory row and reports whether any URL
                                // changed. Only then is the row written and its group recorded.
                                if (URLEditFun(_goalItem, aTemplate))
                                {
                                    if (_goalItem.Tag == ETagType.Default)
                                    {
                                        _goalItem.Tag = ETagType.Update;
                                    }
                                    _goalItem.LastUpdateTime = _UpdateTime;
                                    s_ISeniorIosDetail.SetParameter(_UpdateCommand, _goalItem, _UpdateColumns.ToArray());
                                    s_ISeniorIosDetail.ExecuteNonQuery(_UpdateCommand);

                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        s_ISeniorIosDetail.SetParameter(_DefaultTagCommand, "UUID", _goalItem.UUID);
                                        s_ISeniorIosDetail.ExecuteNonQuery(_DefaultTagCommand);
                                    }
                                    _TreeStatus.Add(EDataType.SeniorIosDetail, _goalItem.GroupUUID);
                                }
                            }
                            // Progress counts every id in the chunk, changed or not.
                            Interlocked.Add(ref _TaskCurrentCount, aIdlist.Count());
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            if (aComm.IsCancel)
                            {
                                _TaskResult = false;
                            }
                        }
                    }

                });
                #endregion

                //当出现错误或是停止的操作回滚
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                //全部成功后提交
                _DBHelper.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                // Any exception from the chunks, including one from GetByIndex or the commands,
                // rolls back every chunk written so far.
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
        /// URL轨迹编辑
        /// </summary>
        public static bool URLEditFun(MSeniorIosDetail aSource, MConditionTemplate aModel)
        {
            // Both URL columns go through URLEditHelper.URLEditHttp with the whole template. A
            // column counts as changed only when the helper reports Result, and its NewValue then
            // replaces the old URL.
            bool result = false;

            try
            {
                // If URLModel.Coloums is null, this foreach throws, the catch logs it and false is
                // returned, so TrackURL writes nothing for that row.
                foreach (string column in aModel.URLModel.Coloums)
                {
                    switch (column)
                    {
                        case "TargetUrl":
                            URLEditResult _URLResult = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                            if (_URLResult.Result)
                            {
                                aSource.TargetUrl = _URLResult.NewValue;
                                result = true;
                            }

                            break;
                        case "IosdownloadUrl":
                            // IosdownloadUrl follows the same AppLibRelations rule as PicImg in
                            // ImageEditFun. It is edited only when that field is null, empty or
                            // "无".
                            if (string.IsNullOrEmpty(aSource.AppLibRelations) || aSource.AppLibRelations.Equals("无"))
                            {
                                _URLResult = URLEditHelper.URLEditHttp(aSource.IosdownloadUrl, aModel);
                                if (_URLResult.Result)
                                {
                                    aSource.IosdownloadUrl = _URLResult.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }


                return result;
            }
            catch (Exception ex)
            {
                // As in ImageEditFun, a URL replaced before the exception stays replaced on
                // aSource, and true may still be returned.
                LogContext.GetLogger().Print.Error(ex);
                return result;
            }
        }

        #endregion

        #region 常规方法
        /// <summary>
        ///验证业务数据
        /// </summary>
        /// <remarks>调整TAG，打包，写日志(参数验证使用)</remarks>
        public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            // This method walks the rows returned by the select command instead of a list of ids.
            // It reports progress once, in finally, using the caller's count.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return;
                }
                // Only these five columns are read into the model. Everything the update writes
                // beyond them is taken from this partial model.
                var _Conditions = new SqlColumn[] { new SqlColumn() {
                        ColumnName ="UUID",TableName=JW_SeniorIosDetail.TableName} ,new SqlColumn(){
                        ColumnName ="Tag",TableName=JW_SeniorIosDetail.TableName} ,new SqlColumn(){
                        ColumnName ="TargetUrl",TableName=JW_SeniorIosDetail.TableName} ,new SqlColumn(){
                        ColumnName ="LastUpdateTime",TableName=JW_SeniorIosDetail.TableName} ,new SqlColumn(){
                        ColumnName ="GroupUUID",TableName=JW_SeniorIosDetail.TableName}};
                // TargetUrl carries the parameter added by CheckURLField, and Tag and
                // LastUpdateTime are set below. UUID is bound separately before each update.
                string[] _UpdateColumns = new string[] { "TargetUrl", "Tag", "LastUpdateTime" };
                // Names the fields CheckURLField edits. Only TargetUrl is handled there.
                List<string> aCheckUrl = new List<string>() { "TargetUrl" };
                DateTime _UpdateTime = DateTime.Now;

                //查询的条件字段是否有需要替换的值
                #region 数据库值替换
                bool _CanTrack = true;
                // The parameter appended to each URL is DefaultXLPara with aKey.Key substituted in
                // by string.Format.
                string _DefaultValue = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                #endregion

                #region 数据遍历验证并更新
                if (aComm.IsCancel)
                {
                    return;
                }
                // The three commands and the reader share the helper's connection. The update and
                // tag commands are reused for every row read.
                using (DbCommand _Select = s_ISeniorIosDetail.GetSelectCommand(_DBHelper.Conn, null, null, null, _Conditions))
                {
                    using (DbCommand _Update = s_ISeniorIosDetail.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                    {
                        using (DbCommand _DefaultTagCommand = s_ISeniorIosDetail.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (var reader = s_ISeniorIosDetail.ExecuteReader(_Select))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        if (!_CanTrack)
                                        {
                                            return;
                                        }
                                        // A cancel seen while reading returns from inside the
                                        // using blocks, so neither Rollback nor Commit runs. Only
                                        // the finally block's ReleaseWriter and progress report
                                        // run.
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MSeniorIosDetail _ValueItem = new MSeniorIosDetail();
                                        // Fills only the five selected columns, so the model's
                                        // other fields keep their default values.
                                        ReaderToModel(reader, _ValueItem, _Conditions);
                                        // A row whose TargetUrl AddUrlParameter leaves unchanged
                                        // is skipped entirely: no validation, no write and no tree
                                        // status.
                                        if (CheckURLField(_ValueItem, _DefaultValue, aCheckUrl))
                                        {
                                            // Each validation result is copied into a
                                            // LocalStatusModel holding ColumnName and ErrorCode. A
                                            // null or empty result leaves the list null.
                                            var ValidationResultList = ToValid(aKey, _ValueItem);
                                            List<LocalStatusModel> aValidList = null;
                                            if (ValidationResultList != null && ValidationResultList.Count > 0)
                                            {
                                                aValidList = new List<LocalStatusModel>();
                                                foreach (var item in ValidationResultList)
                                                {
                                                    LocalStatusModel _StatusItem = new LocalStatusModel { ColumnName = item.ColumnName, ErrorCode = item.ErrorCode };
                                                    aValidList.Add(_StatusItem);
                                                }
                                            }
                                            // Only an Original tag is promoted to Update.
                                            // Any other tag is kept.
                                            if (_ValueItem.Tag == ETagType.Default)
                                            {
                                                _ValueItem.Tag = ETagType.Update;
                                            }
                                            _ValueItem.LastUpdateTime = _UpdateTime;
                                            // UUID comes from the row just read, and then the
                                            // three update columns are bound from the edited
                                            // model.
                                            s_ISeniorIosDetail.SetParameter(_Update, "UUID", _ValueItem.UUID);
                                            s_ISeniorIosDetail.SetParameter(_Update, _ValueItem, _UpdateColumns);
                                            s_ISeniorIosDetail.ExecuteNonQuery(_Update);
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                s_ISeniorIosDetail.SetParameter(_DefaultTagCommand, "UUID", _ValueItem.UUID);
                                                s_ISeniorIosDetail.ExecuteNonQuery(_DefaultTagCommand);
                                            }
                                            _TreeStatus.Add(EDataType.SeniorIosDetail, _ValueItem.GroupUUID);
                                        }

                                    }
                                }
                            }
                        }
                    }
                }


                if (aComm.IsCancel || !_CanTrack)
                {
                    _DBHelper.Rollback();
                    return;
                }
                // Reached only when the reader finished without a cancel. The database commit
                // comes before the tree status commit.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                #endregion
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the caller sees no failure apart from the
                // log entry.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error("轨迹跳转URL错误", ex);
            }
            finally
            {
                _DBHelper.ReleaseWriter();
                // Progress is reported as the caller's aCurrentCount against MaxValue on every
                // exit, including cancel and error.
                aComm.ReportValue(aCurrentCount, aComm.MaxValue, null);
            }
        }
        /// <summary>
        /// 轨迹检测URL数据
        /// </summary>
        /// <param name="aItem"></param>
        /// <returns></returns>
        private static bool CheckURLField(MSeniorIosDetail aItem, string aValue, List<string> aDatalist)
        {
            // Returns true only when AddUrlParameter reports Result for TargetUrl, and the new URL
            // then replaces the old one on aItem. An exception is logged and returns false, so
            // CheckPara skips that row.
            try
            {
                bool _isTrackSuccess = false;
                foreach (string item in aDatalist)
                {
                    switch (item)
                    {
                        case "TargetUrl":
                            URLEditResult _URLResult = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aItem.TargetUrl, aValue);
                            if (_URLResult.Result)
                            {
                                aItem.TargetUrl = _URLResult.NewValue;
                                _isTrackSuccess = true;
                            }
                            break;
                        default:
                            break;
                    }
                }
                return _isTrackSuccess;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("编辑时检验编辑数据失败", ex);
                return false;
            }
        }
        #endregion
        #region 轨迹编辑
        /// <summary>
        /// 轨迹编辑时更新数据
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aModel"></param>
        /// <param name="aColumns"></param>
        public static void UpdateTrackPara(DBKey aKey, MSeniorIosDetail aModel, List<string> aColumns, string aPCPara)
        {
            // A null model returns at once. UpdatePCDomain runs on the listed columns, and
            // UpdatePCPara with aPCPara runs only when EditorConfig.IsConv is true. Exceptions
            // from either step are logged and not rethrown, so callers cannot tell failure from
            // success.
            try
            {
                if (aModel == null)
                {
                    return;
                }
                UpdatePCDomain(aModel, aColumns);

                if (!EditorConfig.IsConv)
                {
                    return;
                }
                UpdatePCPara(aModel, aColumns, aPCPara);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("轨迹编辑保存数据失败", ex);
            }
        }
        #endregion
    }
}
