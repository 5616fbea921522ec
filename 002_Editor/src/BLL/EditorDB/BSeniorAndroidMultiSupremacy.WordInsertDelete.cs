using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Config;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Pro.Common;
using Privonex.shenmaapi.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidMultiSupremacy
    {
        #region 替换、插入

        /// <summary>
        /// Applies the insert edit to each column named in aEditModel.Coloums and returns true if
        /// at least one field changed. An unknown column name matches no case and is ignored. Any
        /// exception is logged and swallowed, so edits applied before it stay on aData and the
        /// return reflects them.
        /// </summary>
        private static bool WordEditHelper(MSeniorAndroidMultiSupremacy aData, WordInsertEditModel aEditModel)
        {
            bool hasEdited = false;
            try
            {
                // The JSON list of linked apps decides which app fields are locked. If it is null,
                // every app name and download URL stays editable.
                List<AppLibRelation> includeApp = MyJson.Deserialize<List<AppLibRelation>>(aData.AppLibRelations);
                foreach (var data in aEditModel.Coloums)
                {
                    switch (data)
                    {
                        case "Title":
                            // With IsSkipNull set, an empty or null field is left empty instead of
                            // receiving the inserted text.
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.Title))
                                continue;
                            var result0 = Domain.Common.WordEditHelper.WordEditInsert(aData.Title, aEditModel.InsertString, aEditModel.Post);
                            // A false Result means the helper declined the edit, so the field is
                            // left unchanged and does not count toward hasEdited.
                            if (!result0.Result)
                                continue;
                            aData.Title = result0.NewValue;
                            hasEdited = true;
                            break;
                        case "DescText":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.DescText))
                                continue;
                            var result1 = Domain.Common.WordEditHelper.WordEditInsert(aData.DescText, aEditModel.InsertString, aEditModel.Post);
                            if (!result1.Result)
                                continue;
                            aData.DescText = result1.NewValue;
                            hasEdited = true;
                            break;
                        case "App1Name":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.App1Name))
                                continue;
                            // App1 fields belong to the Android slot. When an Android app is
                            // linked, its name is left untouched.
                            if (includeApp != null && includeApp.Find(x => x.AppType == "Android") != null)
                                continue;
                            var result2 = Domain.Common.WordEditHelper.WordEditInsert(aData.App1Name, aEditModel.InsertString, aEditModel.Post);
                            if (!result2.Result)
                                continue;
                            aData.App1Name = result2.NewValue;
                            hasEdited = true;
                            break;
                        case "App2Name":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.App2Name))
                                continue;
                            // App2 fields belong to the iOS slot and are skipped when an iOS app
                            // is linked.
                            if (includeApp != null && includeApp.Find(x => x.AppType == "iOS") != null)
                                continue;
                            var result3 = Domain.Common.WordEditHelper.WordEditInsert(aData.App2Name, aEditModel.InsertString, aEditModel.Post);
                            if (!result3.Result)
                                continue;
                            aData.App2Name = result3.NewValue;
                            hasEdited = true;
                            break;
                        case "App3Name":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.App3Name))
                                continue;
                            // App3 fields belong to the Windows slot and are skipped when a
                            // Windows app is linked.
                            if (includeApp != null && includeApp.Find(x => x.AppType == "Windows") != null)
                                continue;
                            var result4 = Domain.Common.WordEditHelper.WordEditInsert(aData.App3Name, aEditModel.InsertString, aEditModel.Post);
                            if (!result4.Result)
                                continue;
                            aData.App3Name = result4.NewValue;
                            hasEdited = true;
                            break;
                        case "More":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.More))
                                continue;
                            var result5 = Domain.Common.WordEditHelper.WordEditInsert(aData.More, aEditModel.InsertString, aEditModel.Post);
                            if (!result5.Result)
                                continue;
                            aData.More = result5.NewValue;
                            hasEdited = true;
                            break;
                        case "App1Desc":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.App1Desc))
                                continue;
                            var result6 = Domain.Common.WordEditHelper.WordEditInsert(aData.App1Desc, aEditModel.InsertString, aEditModel.Post);
                            if (!result6.Result)
                                continue;
                            aData.App1Desc = result6.NewValue;
                            hasEdited = true;
                            break;
                        case "App2Desc":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.App2Desc))
                                continue;
                            var result7 = Domain.Common.WordEditHelper.WordEditInsert(aData.App2Desc, aEditModel.InsertString, aEditModel.Post);
                            if (!result7.Result)
                                continue;
                            aData.App2Desc = result7.NewValue;
                            hasEdited = true;
                            break;
                        case "App3Desc":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.App3Desc))
                                continue;
                            // This field goes through WordEditInsert, like App1Desc and
                            // App2Desc.
                            var result8 = Domain.Common.WordEditHelper.WordEditInsert(aData.App3Desc, aEditModel.InsertString, aEditModel.Post);
                            if (!result8.Result)
                                continue;
                            aData.App3Desc = result8.NewValue;
                            hasEdited = true;
                            break;
                        case "App1DownloadUrl":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.App1DownloadUrl))
                                continue;
                            // Download URLs follow the same platform lock as the matching app
                            // name, so App1 is skipped when Android is linked.
                            if (includeApp != null && includeApp.Find(x => x.AppType == "Android") != null)
                                continue;
                            var result9 = Domain.Common.WordEditHelper.WordEditInsertHttp(aData.App1DownloadUrl, aEditModel.InsertString, aEditModel.Post);
                            if (!result9.Result)
                                continue;
                            aData.App1DownloadUrl = result9.NewValue;
                            hasEdited = true;
                            break;
                        case "App2DownloadUrl":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.App2DownloadUrl))
                                continue;
                            if (includeApp != null && includeApp.Find(x => x.AppType == "iOS") != null)
                                continue;
                            var result10 = Domain.Common.WordEditHelper.WordEditInsertHttp(aData.App2DownloadUrl, aEditModel.InsertString, aEditModel.Post);
                            if (!result10.Result)
                                continue;
                            aData.App2DownloadUrl = result10.NewValue;
                            hasEdited = true;
                            break;
                        case "App3DownloadUrl":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.App3DownloadUrl))
                                continue;
                            if (includeApp != null && includeApp.Find(x => x.AppType == "Windows") != null)
                                continue;
                            var result11 = Domain.Common.WordEditHelper.WordEditInsertHttp(aData.App3DownloadUrl, aEditModel.InsertString, aEditModel.Post);
                            if (!result11.Result)
                                continue;
                            aData.App3DownloadUrl = result11.NewValue;
                            hasEdited = true;
                            break;
                        case "ShowUrl":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.ShowUrl))
                                continue;
                            var result12 = Domain.Common.WordEditHelper.WordEditInsert(aData.ShowUrl, aEditModel.InsertString, aEditModel.Post);
                            if (!result12.Result)
                                continue;
                            aData.ShowUrl = result12.NewValue;
                            hasEdited = true;
                            break;
                        case "TargetUrl":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.TargetUrl))
                                continue;
                            var result13 = Domain.Common.WordEditHelper.WordEditInsertHttp(aData.TargetUrl, aEditModel.InsertString, aEditModel.Post);
                            if (!result13.Result)
                                continue;
                            aData.TargetUrl = result13.NewValue;
                            hasEdited = true;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return hasEdited;
        }

        #endregion

        #region 删除

        // Written for columns no android multi-supremacy table holds (UnUse, UpdateUserUuid, UpdateTime, IsSyncToServer)
        // through a grid cache (GridIndexFactory.SeniorAndroid.GetData) and an IBSeniorAndroidMultiSupremacy agent of
        // another data layer: it marks rows unused instead of deleting words; nothing in the first commit calls it.
#if BSENIORANDROIDMULTISUPREMACY_UNUSE

        /// <summary>
        /// Marks each selected ad as removed (UnUse = true) and writes the rows in parallel batches
        /// inside one transaction. Rows from all batches are committed only if no batch failed and
        /// the command was not cancelled. The writer is always released in finally.
        /// </summary>
        public static AdvEditResult WordDelete(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordDeleteEditModel aData)
        {
            // 事务开始
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction is opened before the try block, so the outer catch and the final
            // check can roll back everything that the parallel batches wrote.
            _DBHelper.BeginTransaction();

            // 内存网格
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            // 树状编辑状态
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            // 定义返回数据
            AdvEditResult _EditResult = new AdvEditResult();

            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // Bookkeeping columns are always written alongside the user-chosen columns.
                List<string> _UpdateColumns = new List<string>() { "UpdateUserUuid", "UpdateTime", "IsSyncToServer" };
                _UpdateColumns.AddRange(aData.Coloums);

                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // The selection is split into chunks of EditorConfig.TaskCount, and each chunk
                // runs as its own parallel batch sharing _DBHelper.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _ =>
                {
                    #region 多线程完成的任务

                    List<MSeniorAndroidMultiSupremacy> _ListData = new List<MSeniorAndroidMultiSupremacy>();
                    foreach (long data in _)
                    {
                        // A cancel request or a failure in another batch stops this batch before
                        // it reads the next row.
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            _DBHelper.Rollback();
                            return;
                        }

                        MSeniorAndroidMultiSupremacy _Current = _GridAgent.SeniorAndroid.GetData(data);
                        // Rows already marked unused are skipped. They do not advance the progress
                        // count, so the final count can stay below the total.
                        if (_Current.UnUse == true)
                            continue;
                        try
                        {
                            _Current.UnUse = true;
                            _ListData.Add(_Current);
                            // Several batches increment this counter at the same time.
                            _TaskCurrentCount++;
                            UpdateTaskEvent rEvent = new UpdateTaskEvent()
                            {
                                TotalCount = _TaskTotalCount,
                                CurrentCount = _TaskCurrentCount,
                                TaskName = "多平台至尊修改"
                            };
                            // Progress is reported on the last item or once the elapsed-time
                            // threshold is reached. Subtract(...).Milliseconds is only the 0–999
                            // millisecond component of the interval, not the total elapsed
                            // milliseconds.
                            if (_TaskCurrentCount >= _TaskTotalCount || DateTime.Now.Subtract(_UpdateTime).Milliseconds >= EditorConfig.ElapsedMillisecondsTime)
                            {
                                aComm.OnChanged(rEvent);
                                _UpdateTime = DateTime.Now;
                            }
                        }
                        catch (Exception ex)
                        {
                            App.Logging.LogContext.GetLogger().Print.Error(ex);
                            _TaskResult = false;
                            _DBHelper.Rollback();
                            return;
                        }
                    }

                    // Each batch's rows are sorted by Uuid before they are written.
                    _ListData = _ListData.OrderBy(c => c.Uuid).ToList();
                    List<MSeniorAndroidMultiSupremacy> _NewData = new List<MSeniorAndroidMultiSupremacy>();
                    try
                    {
                        // The update is sent with copies taken after UnUse was set, so the flag is
                        // included in what gets written.
                        foreach (var data in _ListData)
                            _NewData.Add(data.CreateCopy());
                    }
                    catch (Exception ex)
                    {
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                        _TaskResult = false;
                        _DBHelper.Rollback();
                        return;
                    }

                    IBSeniorAndroidMultiSupremacy _Agent = DataFactory.IBSeniorAndroidMultiSupremacy;
                    var result = _Agent.BatchUpdate(_DBHelper, _NewData, _UpdateColumns.ToArray());
                    // A failed batch update rolls back here and sets _TaskResult, so the check
                    // after Parallel.ForEach reports the failure.
                    if (!result.Result)
                    {
                        _TaskResult = false;
                        _DBHelper.Rollback();
                        return;
                    }

                    #endregion
                });

                // After all batches finish, any cancel request or flagged failure discards the
                // whole transaction and nothing is committed.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                #region 收尾工作

                // The database commit comes first. The grid cache and tree status are committed
                // only after the data is persisted.
                _DBHelper.Commit();
                if (aData.NeedBackup) // 是否需要备份到网格缓存中   
                    _GridAgent.Commit();
                _TreeStatus.Commit();

                #endregion

                // 定义返回值
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

#endif
        #endregion
    }
}
