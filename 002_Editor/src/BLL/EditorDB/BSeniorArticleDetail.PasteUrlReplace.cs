using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Data.Common;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;

using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.CommEnum;
using Editor.Domain.Error;
using Editor.Domain.Config;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorArticleDetail
    {
        #region ParentPaste_Copy_DiffKey
        /// <summary>
        ///  以复制的方式进行父节点粘贴
        /// </summary>
        /// <param name="aComm">用于控制进程中断</param>
        /// <param name="aTargetKey">目标DBKey</param>
        /// <param name="aSourceKey">源DBKey</param>
        /// <param name="aGridAgent">目标DBNew.db网格字段状态</param>
        /// <param name="aTreeStatus">目标DBTree.db树状态</param>
        /// <param name="aOldGroupUUID">老节点GroupID</param>
        /// <param name="aNewPlanUUID">新PlanUUID</param>
        /// <param name="aNewPlanID">新PlanID</param>
        /// <param name="aNewGroupUUID">新节点GroupUUID</param>
        /// <param name="aNewGroupID">新节点GroupID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste_Copy_DiffKey(TaskCommand aComm,DBKey aTargetKey,DBKey aSourceKey,GridIndexFactory aGridAgent,
            TreeEditStatusFactory aTreeStatus,long aOldGroupUUID,long aNewPlanUUID,long aNewPlanID,long aNewGroupUUID,long aNewGroupID)
        {
            // Copies every creative of one group from the source database into a new group in the
            // target database. Each row is given the new plan and group IDs, target-side defaults,
            // freshly computed link errors and the target's tracking parameters. Returns false on
            // cancel or on any exception, which is logged.
            try
            {
                //判断是否中断后台任务
                if (aComm.IsCancel)
                {
                    // This method opens no transaction of its own. A cancel returns false and
                    // leaves in place any rows already inserted into the target.
                    return false;
                }

                var sDBHelper = new DBHelper(aSourceKey);
                var tDBHelper = new DBHelper(aTargetKey);

                var _UpdateColumns = new List<string>()
                {
                    nameof(JW_SeniorArticleDetail.TargetUrl),
                    nameof(JW_SeniorArticleDetail.Article1Url),
                    nameof(JW_SeniorArticleDetail.Article2Url)
                };
                // Tracking parameters are built from the target key, so copied URLs carry the
                // target account's parameters rather than the source's.
                string _TrackingParaJson = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key);
                // Only one key, the new group UUID, is ever stored here. The dictionary just
                // records that at least one row was copied, so duplicate checking runs once for
                // the group rather than once per row.
                var repeatKey = new ConcurrentDictionary<long, long>();

                // One insert command is built once and reused for every row; its parameters are
                // reset from each model before it runs.
                var tSql = iObject.GetInsertCommand(tDBHelper.Conn);

                var whereList = new List<SqlWhere>();
                // Selects rows by the old group's UUID on the source connection, not on the
                // target.
                SqlWhere w1 = iObject.GetWhereEqual(ESqlConnectionSign.And,nameof(JW_SeniorArticleDetail.GroupUUID), aOldGroupUUID);
                whereList.Add(w1);

                using (DbCommand sqlComm = iObject.GetSelectCommand(sDBHelper.Conn, whereList, null, null))
                {
                    using (var validReader = iObject.ExecuteReader(sqlComm))
                    {
                        if (validReader != null)
                        {
                            while (validReader.Read())
                            {
                                // 判断是否中断后台任务
                                if (aComm.IsCancel)
                                {
                                    // A cancel can land between rows, so some rows of the group
                                    // may already be in the target when this returns.
                                    return false;
                                }

                                var temp = new MSeniorArticleDetail();

                                ReaderToModel(validReader, temp);
                                temp.GroupID = aNewGroupID;
                                temp.GroupUUID = aNewGroupUUID;
                                temp.PlanID = aNewPlanID;
                                temp.PlanUUID = aNewPlanUUID;

                                // This value is always overwritten below before it is stored. The
                                // merged status is rebuilt from the row's LocalStatus after
                                // SetAddDefault has run.
                                var _TempLocalStatus = temp.LocalStatus;
                                SetAddDefault(aTargetKey, temp);
                                //使用新的本地状态
                                var _ValidCols = new List<string> { nameof(JW_SeniorArticleDetail.TargetUrl),
                                    nameof(JW_SeniorArticleDetail.ShowUrl), nameof(JW_SeniorArticleDetail.Article1Url),nameof(JW_SeniorArticleDetail.Article2Url)    };
                                // Validation runs against the target key, so link errors reflect
                                // the target account's rules. Only the four URL columns are
                                // checked.
                                List<ValidResult> results = ToValid(aTargetKey, temp, _ValidCols, true);
                                List<LocalStatusModel> _LocalResults = new List<LocalStatusModel>();
                                if (results != null && results.Count > 0)
                                {
                                    foreach (var item in results)
                                    {
                                        LocalStatusModel lsm = new LocalStatusModel();
                                        lsm.ColumnName = item.ColumnName;
                                        lsm.ErrorCode = item.ErrorCode;
                                        _LocalResults.Add(lsm);
                                    }
                                }
                                // LocalStatus holds a JSON list of column and error-code pairs.
                                // Old entries for the validated columns are dropped, new errors
                                // are added, and entries for any other column are kept.
                                List<LocalStatusModel> _LocalStatusResult = JsonHelper.Deserialize<List<LocalStatusModel>>(temp.LocalStatus);
                                // Example: the stored status is [TargetUrl:e1, Title:e2] and
                                // validation now reports only ShowUrl:e3. The result is [Title:e2,
                                // ShowUrl:e3].
                                if (_LocalResults != null && _LocalResults.Count > 0)
                                {
                                    if (_LocalStatusResult == null)
                                    {
                                        _LocalStatusResult = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        _LocalStatusResult.RemoveAll((p) => _ValidCols.Contains(p.ColumnName));
                                    }
                                    _LocalStatusResult.AddRange(_LocalResults);
                                }
                                else if (_LocalStatusResult != null)
                                {
                                    _LocalStatusResult.RemoveAll((p) => _ValidCols.Contains(p.ColumnName));
                                }
                                // An empty list is stored as an empty string, not as "[]".
                                if (_LocalStatusResult == null || _LocalStatusResult.Count == 0)
                                {
                                    _TempLocalStatus = "";
                                }
                                else
                                {
                                    _TempLocalStatus = JsonHelper.SerializeObject(_LocalStatusResult);
                                }
                                temp.LocalStatus = _TempLocalStatus;

                                // Rewrites tracking parameters in the target, Article1 and
                                // Article2 URLs only; ShowUrl is left unchanged.
                                UpdateTrackPara(aTargetKey, temp, _UpdateColumns, _TrackingParaJson);

                                iObject.SetParameter(tSql, temp);
                                iObject.ExecuteNonQuery(tSql);

                                // Registers the new row with the grid index and marks its group in
                                // the tree status, so the target views pick up the pasted rows.
                                aGridAgent.Add(EDataType.SeniorArticleDetail, aNewGroupUUID, temp.UUID);
                                aTreeStatus.Add(EDataType.SeniorArticleDetail, aNewGroupUUID);
                                repeatKey[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }

                // 判断是否中断后台任务
                if (aComm.IsCancel)
                {
                    return false;
                }
                // The duplicate check is skipped when it is turned off in the configuration or
                // when the group had no rows to copy.
                if (EditorConfig.IgnoreRepeatCheck == 0 && repeatKey.Count > 0)
                {
                    RepeatValid(tDBHelper.Conn, repeatKey.Keys.ToList());
                }
                return true;
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }
        #endregion ParentPaste_Copy_DiffKey

        #region URLEdit
        // Written for another data layer: an UpdateTime and a TrackingStatus column that no table holds, written
        // through ISeniorArticleDetail.GetListByWhereIn/Update, DBHelper.GetWriter, GridIndexFactory.Update and
        // AdvEditResult.TaskPer; nothing in the first commit calls it (URLEditFun below is its row step).
#if BSENIORARTICLEDETAIL_TRACKING_STATUS
        /// <summary>
        /// Url编辑
        /// </summary>
        /// <param name="aComm">用于控制进程中断</param>
        /// <param name="aKey">DBKey</param>
        /// <param name="aSelectedUuid">执行替换的数据的UUID的列表</param>
        /// <param name="aData">编辑数据的数据模型</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult URLEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, URLEditModel aData)
        {
            // All batches share one transaction. Cancelling rolls back every batch, and only a
            // full run commits.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                //判断是否中断后台任务
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // Besides the edited columns, GroupUUID, LocalStatus and TrackingStatus are always
                // written, because status and tracking are recalculated for every changed row.
                var _UpdateColumns = new List<string> { nameof(JW_SeniorArticleDetail.GroupUUID), nameof(JW_SeniorArticleDetail.LocalStatus), JW_SeniorArticleDetailContants.TrackingStatus };
                _UpdateColumns.AddRange(aData.Coloums);
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // The selected UUIDs are split into chunks of the configured size, and the chunks
                // run in parallel. Each chunk loads its own rows and writes them in one update.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _ToD =>
                {
                    //判断是否中断后台任务
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        _TaskResult = false;
                        return;
                    }
                    List<MSeniorArticleDetail> mlist = iObject.GetListByWhereIn(_DBHelper.Conn, nameof(JW_SeniorArticleDetail.UUID), _ToD);

                    var _Result = new List<MSeniorArticleDetail>();
                    foreach (MSeniorArticleDetail temp in mlist)
                    {
                        // The edit is applied first so that validation below sees the new URLs.
                        bool isFunResult = URLEditFun(temp, aData);
                        //判断是否中断后台任务
                        if (aComm.IsCancel)
                        {
                            _TaskResult = false;
                            break;
                        }
                        string _TempLocalStatus = temp.LocalStatus;
                        //使用新的本地状态
                        var _ValidCols = _UpdateColumns.Intersect(new List<string> { nameof(JW_SeniorArticleDetail.ShowUrl),
                                    nameof(JW_SeniorArticleDetail.TargetUrl), nameof(JW_SeniorArticleDetail.Article1Url),nameof(JW_SeniorArticleDetail.Article2Url)    });
                        List<ValidResult> results = ToValid(aKey, temp, _ValidCols, true);
                        List<LocalStatusModel> _LocalResults = new List<LocalStatusModel>();
                        if (results != null && results.Count > 0)
                        {
                            foreach (var item in results)
                            {
                                LocalStatusModel lsm = new LocalStatusModel();
                                lsm.ColumnName = item.ColumnName;
                                lsm.ErrorCode = item.ErrorCode;
                                _LocalResults.Add(lsm);
                            }
                        }
                        List<LocalStatusModel> _LocalStatusResult = JsonHelper.Deserialize<List<LocalStatusModel>>(temp.LocalStatus);
                        if (_LocalResults != null && _LocalResults.Count > 0)
                        {
                            if (_LocalStatusResult == null)
                            {
                                _LocalStatusResult = new List<LocalStatusModel>();
                            }
                            else
                            {
                                // Stale entries are cleared for every written column, so old
                                // errors on edited columns are removed even when those columns
                                // were not revalidated.
                                _LocalStatusResult.RemoveAll((p) => _UpdateColumns.Contains(p.ColumnName));
                            }
                            _LocalStatusResult.AddRange(_LocalResults);
                        }
                        else if (_LocalStatusResult != null)
                        {
                            _LocalStatusResult.RemoveAll((p) => _UpdateColumns.Contains(p.ColumnName));
                        }
                        if (_LocalStatusResult == null || _LocalStatusResult.Count == 0)
                        {
                            _TempLocalStatus = "";
                        }
                        else
                        {
                            _TempLocalStatus = JsonHelper.SerializeObject(_LocalStatusResult);
                        }
                        temp.LocalStatus = _TempLocalStatus;
                        
                        // Only rows whose URLs actually changed get a new update time and tracking
                        // and are written. The status worked out for an unchanged row is not
                        // saved.
                        if (isFunResult)
                        {
                            temp.UpdateTime = _UpdateTime;
                            UpdateTrackPara(aKey, temp, _UpdateColumns);
                            _Result.Add(temp);
                        }
                    }

                    //判断是否中断后台任务
                    if (aComm.IsCancel)
                    {
                        _TaskResult = false;
                        return;
                    }
                    if (_Result.Count > 0)
                    {
                        iObject.Update(_DBHelper.GetWriter(), _Result, _UpdateColumns);
                    }

                    //更新GridAgent进度
                    _TaskCurrentCount = _TaskCurrentCount + _ToD.Count;
                    // Progress only goes up to 80 percent. Example: 250 of 1000 rows done gives
                    // 20.0.
                    _EditResult.TaskPer = 80.0 * _TaskCurrentCount / _TaskTotalCount;
                });
                // A cancel seen by any chunk, or a failed chunk, rolls back the whole transaction,
                // so no partial edit is committed.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();

                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The tree status is committed only after the database commit succeeds, so the
                // tree never marks edits that were rolled back.
                _DBHelper.Commit();
                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception e)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(e);

                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // The writer is released on every path, including early returns and exceptions.
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// Applies the URL edit to each chosen column of one row, changing the object in place.
        /// Returns true if at least one column changed. ShowUrl uses the plain edit; the target and
        /// article URLs use the http-aware edit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool URLEditFun(MSeniorArticleDetail aSource, URLEditModel aModel)
        {
            bool result = false;
            try
            {
                foreach (string col in aModel.Coloums)
                {
                    switch (col)
                    {
                        case nameof(JW_SeniorArticleDetail.ShowUrl):
                            {
                                //过滤null值
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl))
                                {
                                    continue;
                                }

                                URLEditResult editResult = URLEditHelper.URLEdit(aSource.ShowUrl, aModel);
                                if (editResult.Result)
                                {
                                    aSource.ShowUrl = editResult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorArticleDetail.TargetUrl):
                            {
                                //过滤null值
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl))
                                {
                                    continue;
                                }

                                URLEditResult editResult = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                                if (editResult.Result)
                                {
                                    aSource.TargetUrl = editResult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorArticleDetail.Article1Url):
                            {
                                //过滤null值
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Article1Url))
                                {
                                    continue;
                                }

                                URLEditResult editResult = URLEditHelper.URLEditHttp(aSource.Article1Url, aModel);
                                if (editResult.Result)
                                {
                                    aSource.Article1Url = editResult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorArticleDetail.Article2Url):
                            {
                                //过滤null值
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Article2Url))
                                {
                                    continue;
                                }

                                URLEditResult editResult = URLEditHelper.URLEditHttp(aSource.Article2Url, aModel);
                                if (editResult.Result)
                                {
                                    aSource.Article2Url = editResult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        default:
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is swallowed. Columns already changed stay changed on the object,
                // and the return value reports whether any column changed before the failure.
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
            return result;
        }
        #endregion URLEdit

        #region WordReplace
        // Written for another data layer: an UpdateTime and a TrackingStatus column that no table holds, written
        // through ISeniorArticleDetail.GetListByWhereIn/Update, DBHelper.GetWriter, GridIndexFactory.Update and
        // AdvEditResult.TaskPer; nothing in the first commit calls it (WordReplaceEditFun below is its row step).
#if BSENIORARTICLEDETAIL_TRACKING_STATUS
        /// <summary>
        /// 文本替换
        /// </summary>
        /// <param name="aComm">用于控制进程中断</param>
        /// <param name="aKey">DBKey</param>
        /// <param name="aSelectedUuid">执行替换的数据的UUID的列表</param>
        /// <param name="aData">编辑数据的数据模型</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordReplace(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordReplaceEditModel aData)
        {
            // The layout matches URL editing, with one addition: the grid index is updated for
            // each changed batch, and it is committed only when a backup is requested.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                //判断是否中断后台任务
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                var _UpdateColumns = new List<string> { nameof(JW_SeniorArticleDetail.GroupUUID), nameof(JW_SeniorArticleDetail.LocalStatus), JW_SeniorArticleDetailContants.TrackingStatus };
                _UpdateColumns.AddRange(aData.Coloums);

                Regex _Regex = null;
                {
                    // The find string is escaped before it goes into the pattern, so any regex
                    // metacharacters in it are matched as literal text.
                    string _MarkToken = Regex.Escape(aData.FindString);

                    // Matching ignores case by default. Only the two case-sensitive options switch
                    // it off, and StringInconsistent keeps the default.
                    RegexOptions _ROpt = RegexOptions.IgnoreCase;
                    switch (aData.ROpt)
                    {
                        case EWordReplaceOpt.StringConsistent:
                            _ROpt = RegexOptions.None;
                            break;
                        case EWordReplaceOpt.WholeWordConsistent:
                            // Whole-word matching wraps the pattern in \b. For example, "car"
                            // matches the word in "a car" but not the start of "cart".
                            _MarkToken = @"\b" + _MarkToken + @"\b";
                            break;
                        case EWordReplaceOpt.WholeWordAndStringConsistent:
                            _ROpt = RegexOptions.None;
                            _MarkToken = @"\b" + _MarkToken + @"\b";
                            break;
                        case EWordReplaceOpt.StringInconsistent:
                            break;
                    }
                    // Built once and shared by all parallel chunks; one Regex instance can be used
                    // from several threads at once.
                    _Regex = new Regex(_MarkToken, _ROpt);
                }
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _ToD =>
                {
                    //判断是否中断后台任务
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        _TaskResult = false;
                        return;
                    }

                    List<MSeniorArticleDetail> mlist = iObject.GetListByWhereIn(_DBHelper.Conn, nameof(JW_SeniorArticleDetail.UUID), _ToD);

                    var _Result = new List<MSeniorArticleDetail>();
                    foreach (MSeniorArticleDetail temp in mlist)
                    {
                        // The replacement runs before validation so that changed URL columns are
                        // checked in their new form.
                        bool isFunResult = WordReplaceEditFun(temp, _Regex, aData);
                        //判断是否中断后台任务
                        if (aComm.IsCancel)
                        {
                            _TaskResult = false;
                            break;
                        }

                        string _TempLocalStatus = temp.LocalStatus;
                        //使用新的本地状态
                        var _ValidCols = _UpdateColumns.Intersect(new List<string> { nameof(JW_SeniorArticleDetail.ShowUrl),
                                    nameof(JW_SeniorArticleDetail.TargetUrl), nameof(JW_SeniorArticleDetail.Article1Url),nameof(JW_SeniorArticleDetail.Article2Url)    });
                        List<ValidResult> results = ToValid(aKey, temp, _ValidCols, true);
                        List<LocalStatusModel> _LocalResults = new List<LocalStatusModel>();
                        if (results != null && results.Count > 0)
                        {
                            foreach (var item in results)
                            {
                                LocalStatusModel lsm = new LocalStatusModel();
                                lsm.ColumnName = item.ColumnName;
                                lsm.ErrorCode = item.ErrorCode;
                                _LocalResults.Add(lsm);
                            }
                        }
                        List<LocalStatusModel> _LocalStatusResult = JsonHelper.Deserialize<List<LocalStatusModel>>(temp.LocalStatus);
                        if (_LocalResults != null && _LocalResults.Count > 0)
                        {
                            if (_LocalStatusResult == null)
                            {
                                _LocalStatusResult = new List<LocalStatusModel>();
                            }
                            else
                            {
                                _LocalStatusResult.RemoveAll((p) => _UpdateColumns.Contains(p.ColumnName));
                            }
                            _LocalStatusResult.AddRange(_LocalResults);
                        }
                        else if (_LocalStatusResult != null)
                        {
                            _LocalStatusResult.RemoveAll((p) => _UpdateColumns.Contains(p.ColumnName));
                        }
                        if (_LocalStatusResult == null || _LocalStatusResult.Count == 0)
                        {
                            _TempLocalStatus = "";
                        }
                        else
                        {
                            _TempLocalStatus = JsonHelper.SerializeObject(_LocalStatusResult);
                        }
                        temp.LocalStatus = _TempLocalStatus;

                        if (isFunResult)
                        {
                            temp.UpdateTime = _UpdateTime;
                            UpdateTrackPara(aKey, temp, _UpdateColumns);
                            _Result.Add(temp);
                        }
                    }

                    //判断是否中断后台任务
                    if (aComm.IsCancel)
                    {
                        _TaskResult = false;
                        return;
                    }

                    if (_Result.Count > 0)
                    {
                        iObject.Update(_DBHelper.GetWriter(), _Result, _UpdateColumns);
                        // The grid index is updated for each chunk alongside the database write,
                        // but it is committed only after the transaction succeeds.
                        _GridAgent.Update(EDataType.SeniorArticleDetail, _Result, _UpdateColumns);
                    }

                    //更新GridAgent进度
                    _TaskCurrentCount = _TaskCurrentCount + _ToD.Count;
                    _EditResult.TaskPer = 80.0 * _TaskCurrentCount / _TaskTotalCount;
                });
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();

                    _EditResult.Result = false;
                    return _EditResult;
                }
                _DBHelper.Commit();
                // Grid index changes are committed only when a backup was requested; otherwise
                // they are not committed here.
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception e)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(e);

                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// 对实例进行文本替换处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool WordReplaceEditFun(MSeniorArticleDetail aSource, Regex aMarkTokenRegex, WordReplaceEditModel aModel)
        {
            // Replaces matches in each chosen column of one row, changing the object in place.
            // Returns true if any column changed. Only TargetUrl uses the http-aware replace; the
            // article URLs use the plain one.
            bool result = false;
            string _Marktoken = aMarkTokenRegex.ToString();
            string _ReplaceString = aModel.ReplaceString;
            try
            {
                foreach (string col in aModel.Coloums)
                {
                    switch (col)
                    {
                        case nameof(JW_SeniorArticleDetail.Title):
                            {
                                WordEditResult editResult = WordEditHelper.WordEditReplace(aSource.Title, _ReplaceString, aMarkTokenRegex);
                                if (editResult.Result)
                                {
                                    aSource.Title = editResult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorArticleDetail.DescText):
                            {
                                WordEditResult editResult = WordEditHelper.WordEditReplace(aSource.DescText, _ReplaceString, aMarkTokenRegex);
                                if (editResult.Result)
                                {
                                    aSource.DescText = editResult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorArticleDetail.ShowUrl):
                            {
                                WordEditResult editResult = WordEditHelper.WordEditReplace(aSource.ShowUrl, _ReplaceString, aMarkTokenRegex);
                                if (editResult.Result)
                                {
                                    aSource.ShowUrl = editResult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorArticleDetail.TargetUrl):
                            {
                                WordEditResult editResult = WordEditHelper.WordEditReplaceHttp(aSource.TargetUrl, _ReplaceString, aMarkTokenRegex);
                                if (editResult.Result)
                                {
                                    aSource.TargetUrl = editResult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorArticleDetail.Article1Title):
                            {
                                WordEditResult editResult = WordEditHelper.WordEditReplace(aSource.Article1Title, _ReplaceString, aMarkTokenRegex);
                                if (editResult.Result)
                                {
                                    aSource.Article1Title = editResult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorArticleDetail.Article1Text):
                            {
                                WordEditResult editResult = WordEditHelper.WordEditReplace(aSource.Article1Text, _ReplaceString, aMarkTokenRegex);
                                if (editResult.Result)
                                {
                                    aSource.Article1Text = editResult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorArticleDetail.Article1Pic):
                            {
                                WordEditResult editResult = WordEditHelper.WordEditReplace(aSource.Article1Pic, _ReplaceString, aMarkTokenRegex);
                                if (editResult.Result)
                                {
                                    aSource.Article1Pic = editResult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorArticleDetail.Article1Url):
                            {
                                WordEditResult editResult = WordEditHelper.WordEditReplace(aSource.Article1Url, _ReplaceString, aMarkTokenRegex);
                                if (editResult.Result)
                                {
                                    aSource.Article1Url = editResult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorArticleDetail.Article2Title):
                            {
                                WordEditResult editResult = WordEditHelper.WordEditReplace(aSource.Article2Title, _ReplaceString, aMarkTokenRegex);
                                if (editResult.Result)
                                {
                                    aSource.Article2Title = editResult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorArticleDetail.Article2Text):
                            {
                                WordEditResult editResult = WordEditHelper.WordEditReplace(aSource.Article2Text, _ReplaceString, aMarkTokenRegex);
                                if (editResult.Result)
                                {
                                    aSource.Article2Text = editResult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorArticleDetail.Article2Pic):
                            {
                                WordEditResult editResult = WordEditHelper.WordEditReplace(aSource.Article2Pic, _ReplaceString, aMarkTokenRegex);
                                if (editResult.Result)
                                {
                                    aSource.Article2Pic = editResult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorArticleDetail.Article2Url):
                            {
                                WordEditResult editResult = WordEditHelper.WordEditReplace(aSource.Article2Url, _ReplaceString, aMarkTokenRegex);
                                if (editResult.Result)
                                {
                                    aSource.Article2Url = editResult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        default:
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is swallowed. Changes already made to earlier columns stay on the
                // object and are reported through the return value.
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
            return result;
        }
        #endregion WordReplace

        #region WordInsert
        // Written for another data layer: an UpdateTime and a TrackingStatus column that no table holds, written
        // through ISeniorArticleDetail.GetListByWhereIn/Update, DBHelper.GetWriter, GridIndexFactory.Update and
        // AdvEditResult.TaskPer; nothing in the first commit calls it.
#if BSENIORARTICLEDETAIL_TRACKING_STATUS
        /// <summary>
        /// 文本插入
        /// </summary>
        /// <param name="aComm">用于控制进程中断</param>
        /// <param name="aKey">DBKey</param>
        /// <param name="aSelectedUuid">执行插入的数据的UUID的列表</param>
        /// <param name="aData">编辑数据的数据模型</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordInsertEditModel aData)
        {
            // Works like the text-replace path with the insert edit: one transaction for all
            // chunks, a rollback on any cancel, and grid commits only when a backup is requested.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                //判断是否中断后台任务
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                var _UpdateColumns = new List<string>() { nameof(JW_SeniorArticleDetail.GroupUUID), nameof(JW_SeniorArticleDetail.LocalStatus), JW_SeniorArticleDetailContants.TrackingStatus };
                _UpdateColumns.AddRange(aData.Coloums);
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _ToD =>
                {
                    //判断是否中断后台任务
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        _TaskResult = false;
                        return;
                    }
                    
                    List<MSeniorArticleDetail> mlist = iObject.GetListByWhereIn(_DBHelper.Conn, nameof(JW_SeniorArticleDetail.UUID), _ToD);

                    var _Result = new List<MSeniorArticleDetail>();
                    foreach (MSeniorArticleDetail temp in mlist)
                    {
                        // Text is inserted before validation so that changed URL columns are
                        // checked in their new form.
                        bool isFunResult = WordInsertEditFun(temp, aData);
                        //判断是否中断后台任务
                        if (aComm.IsCancel)
                        {
                            _TaskResult = false;
                            break;
                        }
                        string _TempLocalStatus = temp.LocalStatus;
                        //使用新的本地状态
                        var _ValidCols = _UpdateColumns.Intersect(new List<string> { nameof(JW_SeniorArticleDetail.ShowUrl),
                                    nameof(JW_SeniorArticleDetail.TargetUrl), nameof(JW_SeniorArticleDetail.Article1Url),nameof(JW_SeniorArticleDetail.Article2Url)    });
                        List<ValidResult> results = ToValid(aKey, temp, _ValidCols, true);
                        List<LocalStatusModel> _LocalResults = new List<LocalStatusModel>();
                        if (results != null && results.Count > 0)
                        {
                            foreach (var item in results)
                            {
                                LocalStatusModel lsm = new LocalStatusModel();
                                lsm.ColumnName = item.ColumnName;
                                lsm.ErrorCode = item.ErrorCode;
                                _LocalResults.Add(lsm);
                            }
                        }
                        List<LocalStatusModel> _LocalStatusResult = JsonHelper.Deserialize<List<LocalStatusModel>>(temp.LocalStatus);
                        if (_LocalResults != null && _LocalResults.Count > 0)
                        {
                            if (_LocalStatusResult == null)
                            {
                                _LocalStatusResult = new List<LocalStatusModel>();
                            }
                            else
                            {
                                _LocalStatusResult.RemoveAll((p) => _UpdateColumns.Contains(p.ColumnName));
                            }
                            _LocalStatusResult.AddRange(_LocalResults);
                        }
                        else if (_LocalStatusResult != null)
                        {
                            _LocalStatusResult.RemoveAll((p) => _UpdateColumns.Contains(p.ColumnName));
                        }
                        if (_LocalStatusResult == null || _LocalStatusResult.Count == 0)
                        {
                            _TempLocalStatus = "";
                        }
                        else
                        {
                            _TempLocalStatus = JsonHelper.SerializeObject(_LocalStatusResult);
                        }
                        temp.LocalStatus = _TempLocalStatus;

                        if (isFunResult)
                        {
                            temp.UpdateTime = _UpdateTime;
                            UpdateTrackPara(aKey, temp, _UpdateColumns);
                            _Result.Add(temp);
                        }
                    }

                    //判断是否中断后台任务
                    if (aComm.IsCancel)
                    {
                        _TaskResult = false;
                        return;
                    }

                    if (_Result.Count > 0)
                    {
                        iObject.Update(_DBHelper.GetWriter(), _Result, _UpdateColumns);
                        _GridAgent.Update(EDataType.SeniorArticleDetail, _Result, _UpdateColumns);
                    }

                    //更新GridAgent进度
                    _TaskCurrentCount = _TaskCurrentCount + _ToD.Count;
                    // Progress is scaled to 80 percent, the same as in the other bulk edits.
                    _EditResult.TaskPer = 80.0 * _TaskCurrentCount / _TaskTotalCount;
                });
                if (aComm.IsCancel ||!_TaskResult)
                {
                    _DBHelper.Rollback();

                    _EditResult.Result = false;
                    return _EditResult;
                }
                _DBHelper.Commit();
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception e)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(e);

                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif
        #endregion WordInsert
    }
}
