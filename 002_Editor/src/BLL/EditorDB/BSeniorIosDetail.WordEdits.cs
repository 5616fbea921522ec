using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Editor.DalInterface;
using Editor.BLL.Factory;
using Editor.Domain.EditorDB;
using Editor.Domain.Config;
using Editor.Domain.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 类说明
    /// </summary>
    public partial class BSeniorIosDetail
    {
        /// <summary>
        /// 执行单条记录文本替换
        /// </summary>
        /// <param name="aData">数据行</param>
        /// <param name="aRgx">正则</param>
        /// <param name="aReplace">替换配置</param>
        /// <returns>更新结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool _SingleReplace(MSeniorIosDetail aData, Regex aRgx, WordReplaceEditModel aReplace)
        {
            // The result is true when at least one selected column changed. Callers only write and
            // audit the row when this is true.
            bool _Result = false;
            string _Temp = aRgx.ToString();
            string _NewValue = aReplace.ReplaceString;
            try
            {
                foreach (var item in aReplace.Coloums)
                {
                    switch (item)
                    {
                        // The case labels are the column names carried in Coloums. A column name
                        // that matches no label is silently ignored.
                        case "标题": // Title
                            {
                                WordEditResult _NewVal = WordEditHelper.WordEditReplace(aData.Title, _NewValue, aRgx);
                                if (_NewVal.Result)
                                {
                                    aData.Title = _NewVal.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case "展示地址": // ShowUrl
                            {
                                WordEditResult _NewVal = WordEditHelper.WordEditReplace(aData.ShowUrl, _NewValue, aRgx);
                                if (_NewVal.Result)
                                {
                                    aData.ShowUrl = _NewVal.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case "目标地址": // TargetUrl
                            {
                                // URL fields go through the Http variant of the helper instead of
                                // the plain text replace, so that URL handling stays separate from
                                // ordinary text.
                                WordEditResult _NewVal = WordEditHelper.WordEditReplaceHttp(aData.TargetUrl, _NewValue, aRgx);
                                if (_NewVal.Result)
                                {
                                    aData.TargetUrl = _NewVal.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case "应用名": // AppnameH1
                            {
                                WordEditResult _NewVal = WordEditHelper.WordEditReplace(aData.AppnameH1, _NewValue, aRgx);
                                if (_NewVal.Result)
                                {
                                    aData.AppnameH1 = _NewVal.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case "应用简介": // AppdescText
                            {
                                WordEditResult _NewVal = WordEditHelper.WordEditReplace(aData.AppdescText, _NewValue, aRgx);
                                if (_NewVal.Result)
                                {
                                    aData.AppdescText = _NewVal.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case "标签1": // AppTag1
                            {
                                WordEditResult _NewVal = WordEditHelper.WordEditReplace(aData.AppTag1, _NewValue, aRgx);
                                if (_NewVal.Result)
                                {
                                    aData.AppTag1 = _NewVal.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case "标签2": // AppTag2
                            {
                                WordEditResult _NewVal = WordEditHelper.WordEditReplace(aData.AppTag2, _NewValue, aRgx);
                                if (_NewVal.Result)
                                {
                                    aData.AppTag2 = _NewVal.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case "应用简评": // AppLongDescText
                            {
                                WordEditResult _NewVal = WordEditHelper.WordEditReplace(aData.AppLongDescText, _NewValue, aRgx);
                                if (_NewVal.Result)
                                {
                                    aData.AppLongDescText = _NewVal.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case "长图":
                            {
                                // A continue inside this switch skips straight to the next
                                // selected column, not just out of the case. The long image is
                                // only edited when AppLibRelations is empty or exactly "SEM". Any
                                // other relation value leaves PicImg untouched for this record.
                                if (!string.IsNullOrEmpty(aData.AppLibRelations) && !aData.AppLibRelations.Equals("SEM"))
                                    continue;
                                WordEditResult _NewVal = WordEditHelper.WordEditReplace(aData.PicImg, _NewValue, aRgx);
                                if (_NewVal.Result)
                                {
                                    aData.PicImg = _NewVal.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case "横图1":
                            {
                                WordEditResult _NewVal = WordEditHelper.WordEditReplace(aData.Pic1Img, _NewValue, aRgx);
                                if (_NewVal.Result)
                                {
                                    aData.Pic1Img = _NewVal.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case "横图2":
                            {
                                WordEditResult _NewVal = WordEditHelper.WordEditReplace(aData.Pic2Img, _NewValue, aRgx);
                                if (_NewVal.Result)
                                {
                                    aData.Pic2Img = _NewVal.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case "横图3":
                            {
                                WordEditResult _NewVal = WordEditHelper.WordEditReplace(aData.Pic3Img, _NewValue, aRgx);
                                if (_NewVal.Result)
                                {
                                    aData.Pic3Img = _NewVal.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case "横图4":
                            {
                                WordEditResult _NewVal = WordEditHelper.WordEditReplace(aData.Pic4Img, _NewValue, aRgx);
                                if (_NewVal.Result)
                                {
                                    aData.Pic4Img = _NewVal.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case "横图5":
                            {
                                WordEditResult _NewVal = WordEditHelper.WordEditReplace(aData.Pic5Img, _NewValue, aRgx);
                                if (_NewVal.Result)
                                {
                                    aData.Pic5Img = _NewVal.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case "横图6":
                            {
                                WordEditResult _NewVal = WordEditHelper.WordEditReplace(aData.Pic6Img, _NewValue, aRgx);
                                if (_NewVal.Result)
                                {
                                    aData.Pic6Img = _NewVal.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case "下载地址":
                            {
                                // Same rule as the long image: the download URL is only replaced
                                // for records whose AppLibRelations is empty or exactly "SEM". For
                                // other records this column is skipped.
                                if (!string.IsNullOrEmpty(aData.AppLibRelations) && !aData.AppLibRelations.Equals("SEM"))
                                    continue;
                                // The download URL also uses the Http variant, like the target
                                // URL.
                                WordEditResult _NewVal = WordEditHelper.WordEditReplaceHttp(aData.IosdownloadUrl, _NewValue, aRgx);
                                if (_NewVal.Result)
                                {
                                    aData.IosdownloadUrl = _NewVal.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception aExec)
            {
                // Exceptions are logged and swallowed. Columns changed before the failure stay
                // changed on aData, and the method still returns whether any column had changed.
                App.Logging.LogContext.GetLogger().Print.Error(aExec);
            }
            return _Result;
        }

#if BSENIORIOSDETAIL_MODIFYUSER_MODIFYTIME_SYSORGCODE
        // Written for another product's columns ModifyUser/ModifyTime/ModifyProcess/SysOrgCode (DBHelper.SeniorIosDetail, UserConfig, TreeEditStatusFactory.AddTreeModify); nothing in the first commit calls it.
        /// <summary>
        /// 文本替换
        /// </summary>
        /// <param name="aComm">任务控制对象</param>
        /// <param name="aKey">数据库连接</param>
        /// <param name="aData">编辑结果，结果正则，目标字段字符串</param>
        /// <returns>匹配结果以及替换成功的数量</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, Editor.Domain.Common.WordInsertEditModel aData)
        {
            var _DBHelper = new DBHelper(aKey);
            // The transaction is opened before the try block. The finally block releases the
            // writer on every path, including the early cancel return.
            _DBHelper.BeginTransaction();

            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new Editor.Domain.Common.AdvEditResult();

            try
            {
                // A cancel seen before any work returns false without committing anything.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // Only the three audit columns plus the user-selected columns are fetched and
                // written, so unselected columns are never loaded into the update.
                var _UpdateColumns = new List<string> { "ModifyTime", "ModifyUser", "ModifyProcess" };
                _UpdateColumns.AddRange(aData.Coloums);

                // One timestamp is taken for the whole run, so every record changed by this
                // operation gets the same ModifyTime.
                DateTime _UpdateTime = DateTime.Now;


                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // Selected IDs are split into chunks of EditorConfig.TaskCount, and the chunks are
                // processed in parallel on the shared helper and transaction. For example, 2,500
                // IDs with a TaskCount of 1,000 give three chunks of 1,000, 1,000 and 500.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _Uuids =>
                {
                    List<MSeniorIosDetail> _Datas;
                    // Each chunk is fetched and processed once. It stops early when the fetch
                    // returns no rows, the task is cancelled, or _TaskResult turns false.
                    while (true)
                    {
                        if (aComm.IsCancel || !_TaskResult)
                            break;

                        _Datas = _DBHelper.SeniorIosDetail.FetchByIDs(_Uuids, _UpdateColumns);
                        //如果没有查询到列表，表示已经执行完成
                        if (_Datas == null || _Datas.Count <= 0)
                            break;

                        foreach (var item in _Datas)
                        {
                            // Only rows where at least one column actually changed are stamped,
                            // marked in the tree and updated. Unchanged rows are not written.
                            if (_SingleInsert(item, aData))
                            {
                                item.ModifyTime = _UpdateTime;
                                item.ModifyUser = UserConfig.UserInfo.UserName;
                                item.ModifyProcess = "自定义文本插入";
                                // The account-tree node is marked for every changed row. The marks
                                // only take effect when _TreeStatus.Commit runs after a successful
                                // database commit.
                                _TreeStatus.AddTreeModify(item.SysOrgCode, UserConfig.UserInfo.UserName);

                                _DBHelper.SeniorIosDetail.Update(item);
                            }
                        }
                        // The processed count adds up the fetched rows, changed or not, so
                        // progress reflects rows examined. For example, chunks returning 1,000 and
                        // 500 rows bring the count to 1,500 out of the total.
                        Interlocked.Exchange(ref _TaskCurrentCount, _Datas.Count + _TaskCurrentCount);
                        aComm.Progress(_TaskCurrentCount, _TaskTotalCount, "自定义文本插入");
                        break;
                    }
                }
                );

                // Cancellation is checked again after all chunks finish. A cancel at any point
                // during the parallel work rolls back every update made so far.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                else
                {
                    // The database commit comes first. The grid backup and the tree marks are only
                    // committed after it succeeds, so they never record changes that were rolled
                    // back.
                    _DBHelper.Commit();
                    //需要备份才能回溯
                    if (aData.NeedBackup)
                    {
                        // The grid commit only runs when a backup was requested, because rollback
                        // of the edit depends on that backup.
                        _GridAgent.Commit();
                    }
                    _TreeStatus.Commit();
                    _EditResult.Result = true;
                    return _EditResult;
                }
            }
            catch (Exception aExec)
            {

                // Any exception escaping the parallel loop, including one aggregated from a
                // worker, rolls back the whole transaction. Neither the backup nor the tree marks
                // are committed in that case.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(aExec);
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
        /// 执行单条记录文本插入
        /// </summary>
        /// <param name="aData">数据行</param>
        /// <param name="aInsert">插入配置</param>
        /// <returns>更新结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool _SingleInsert(MSeniorIosDetail aData, WordInsertEditModel aInsert)
        {
            bool _Result = false;
            try
            {
                foreach (var item in aInsert.Coloums)
                {
                    switch (item)
                    {
                        case "标题": // Title
                            {
                                // With IsSkipNull set, null or empty fields are left untouched
                                // instead of receiving the inserted text.
                                if (aInsert.IsSkipNull && string.IsNullOrEmpty(aData.Title)) continue;
                                WordEditResult _NewVal = WordEditHelper.WordEditInsert(aData.Title, aInsert.InsertString, aInsert.Post);
                                if (_NewVal.Result)
                                {
                                    aData.Title = _NewVal.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case "应用名": // AppnameH1
                            {
                                if (aInsert.IsSkipNull && string.IsNullOrEmpty(aData.AppnameH1)) continue;
                                WordEditResult _NewVal = WordEditHelper.WordEditInsert(aData.AppnameH1, aInsert.InsertString, aInsert.Post);
                                if (_NewVal.Result)
                                {
                                    aData.AppnameH1 = _NewVal.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case "应用简介": // AppdescText
                            {
                                if (aInsert.IsSkipNull && string.IsNullOrEmpty(aData.AppdescText)) continue;
                                WordEditResult _NewVal = WordEditHelper.WordEditInsert(aData.AppdescText, aInsert.InsertString, aInsert.Post);
                                if (_NewVal.Result)
                                {
                                    aData.AppdescText = _NewVal.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case "标签1": // AppTag1
                            {
                                if (aInsert.IsSkipNull && string.IsNullOrEmpty(aData.AppTag1)) continue;
                                WordEditResult _NewVal = WordEditHelper.WordEditInsert(aData.AppTag1, aInsert.InsertString, aInsert.Post);
                                if (_NewVal.Result)
                                {
                                    aData.AppTag1 = _NewVal.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case "标签2": // AppTag2
                            {
                                if (aInsert.IsSkipNull && string.IsNullOrEmpty(aData.AppTag2)) continue;
                                WordEditResult _NewVal = WordEditHelper.WordEditInsert(aData.AppTag2, aInsert.InsertString, aInsert.Post);
                                if (_NewVal.Result)
                                {
                                    aData.AppTag2 = _NewVal.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case "应用简评": // AppLongDescText
                            {
                                if (aInsert.IsSkipNull && string.IsNullOrEmpty(aData.AppLongDescText)) continue;
                                WordEditResult _NewVal = WordEditHelper.WordEditInsert(aData.AppLongDescText, aInsert.InsertString, aInsert.Post);
                                if (_NewVal.Result)
                                {
                                    aData.AppLongDescText = _NewVal.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case "下载地址":
                            {
                                // Two skip conditions are combined here. The first skips an empty
                                // download URL when IsSkipNull is set. The second skips records
                                // whose AppLibRelations is neither empty nor "SEM", whatever
                                // IsSkipNull is.
                                if ((aInsert.IsSkipNull && string.IsNullOrEmpty(aData.IosdownloadUrl)) || (!string.IsNullOrEmpty(aData.AppLibRelations) && !aData.AppLibRelations.Equals("SEM")))
                                    continue;
                                WordEditResult _NewVal = WordEditHelper.WordEditInsert(aData.IosdownloadUrl, aInsert.InsertString, aInsert.Post);
                                if (_NewVal.Result)
                                {
                                    aData.IosdownloadUrl = _NewVal.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case "展示地址": // ShowUrl
                            {
                                if (aInsert.IsSkipNull && string.IsNullOrEmpty(aData.ShowUrl)) continue;
                                WordEditResult _NewVal = WordEditHelper.WordEditInsert(aData.ShowUrl, aInsert.InsertString, aInsert.Post);
                                if (_NewVal.Result)
                                {
                                    aData.ShowUrl = _NewVal.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case "目标地址": // TargetUrl
                            {
                                // This is the inverse of the skip test used by the other cases, so
                                // the effect is the same: an empty TargetUrl is left alone only
                                // when IsSkipNull is set.
                                if (!aInsert.IsSkipNull || !string.IsNullOrEmpty(aData.TargetUrl))
                                {
                                    // The target URL insert uses the Http variant; every other
                                    // inserted field uses the plain insert.
                                    WordEditResult _NewVal = WordEditHelper.WordEditInsertHttp(aData.TargetUrl, aInsert.InsertString, aInsert.Post);
                                    if (_NewVal.Result)
                                    {
                                        aData.TargetUrl = _NewVal.NewValue;
                                        _Result = true;
                                    }
                                }

                            }
                            break;
                    }
                }
            }
            catch (Exception aExec)
            {
                // Exceptions are logged and swallowed. Fields inserted before the failure remain
                // changed on aData, and the accumulated result is returned.
                App.Logging.LogContext.GetLogger().Print.Error(aExec);
            }
            return _Result;
        }

#if BSENIORIOSDETAIL_MODIFYUSER_MODIFYTIME_SYSORGCODE
        // Written for another product's columns ModifyUser/ModifyTime/ModifyProcess/SysOrgCode (DBHelper.SeniorIosDetail, UserConfig, TreeEditStatusFactory.AddTreeModify); nothing in the first commit calls it.
        /// <summary>
        /// 文本删除
        /// </summary>
        /// <param name="aComm">任务控制对象</param>
        /// <param name="aKey">数据库连接</param>
        /// <param name="aData">编辑结果，结果正则，目标字段字符串</param>
        /// <returns>匹配结果以及替换成功的数量</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordDelete(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, Editor.Domain.Common.WordDeleteEditModel aData)
        {
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new Editor.Domain.Common.AdvEditResult();

            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                var _UpdateColumns = new List<string> { "ModifyTime", "ModifyUser", "ModifyProcess" };
                _UpdateColumns.AddRange(aData.Coloums);

                DateTime _UpdateTime = DateTime.Now;


                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _Uuids =>
                {
                    List<MSeniorIosDetail> _Datas;
                    while (true)
                    {
                        if (aComm.IsCancel || !_TaskResult)
                            break;

                        // As with insert, only the audit columns and the selected columns are
                        // fetched, so the update writes back only those.
                        _Datas = _DBHelper.SeniorIosDetail.FetchByIDs(_Uuids, _UpdateColumns);
                        //如果没有查询到列表，表示已经执行完成
                        if (_Datas == null || _Datas.Count <= 0)
                            break;

                        foreach (var item in _Datas)
                        {
                            // Deletion reuses the replace routine with the model's own regex. The
                            // fields touched and the text put in place of each match come from
                            // this delete model, so a delete is a replace whose result depends on
                            // its ReplaceString.
                            if (_SingleReplace(item, aData._Rgx, aData))
                            {
                                item.ModifyTime = _UpdateTime;
                                item.ModifyUser = UserConfig.UserInfo.UserName;
                                item.ModifyProcess = "按正则表达式删除文本";
                                _TreeStatus.AddTreeModify(item.SysOrgCode, UserConfig.UserInfo.UserName);

                                _DBHelper.SeniorIosDetail.Update(item);
                            }
                        }
                        // Progress counts every fetched row, whether or not the delete changed it.
                        Interlocked.Exchange(ref _TaskCurrentCount, _Datas.Count + _TaskCurrentCount);
                        aComm.Progress(_TaskCurrentCount, _TaskTotalCount, "按正则表达式删除文本");
                        break;
                    }
                }
                );

                // A cancel during the parallel work discards all deletions made in this run.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                else
                {
                    // The commit order is the same as insert: database first, then the optional
                    // backup, then the tree marks.
                    _DBHelper.Commit();
                    //需要备份才能回溯
                    if (aData.NeedBackup)
                    {
                        _GridAgent.Commit();
                    }
                    _TreeStatus.Commit();
                    _EditResult.Result = true;
                    return _EditResult;
                }
            }
            catch (Exception aExec)
            {

                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(aExec);
                _EditResult.Result = false;
                return _EditResult;

            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }


        }
#endif
    }
}
