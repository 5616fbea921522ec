using Editor.BLL.EditorDB;
using Editor.DalInterface.EditorDB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Editor.Domain.EditorDB;
using Editor.Domain.Config;
using Editor.BLL.Factory;
using Editor.Domain.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 库内附属点编辑
    /// </summary>
    public partial class BSeniorHotspotGuide
    {
        /// <summary>
        /// 类别判断、类别字段追加编辑方法
        /// </summary>
        /// <param name="aBLLSeniorHotspotGuide"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        static bool WordEditInsert(MSeniorHotspotGuide aBLLSeniorHotspotGuide, WordInsertEditModel aData)
        {
            // Stays false unless at least one field actually receives a new value. Callers can use
            // it to tell whether the entry needs saving.
            bool tResult = false;

            try
            {
                // Each entry in Coloums is a display label matched exactly against the labels
                // below. A label that matches none is ignored, and a label listed twice gets the
                // text appended twice.
                foreach (var tCloum in aData.Coloums)
                {
                    #region 名称
                    if (tCloum == "标题")
                    {
                        // With IsSkipNull set, an empty or null field is left untouched and counts
                        // as no change. Without it, the helper gets the empty value and decides
                        // the outcome.
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aBLLSeniorHotspotGuide.Title))
                            continue;

                        WordEditResult tEditResult = WordEditHelper.WordEditInsert(aBLLSeniorHotspotGuide.Title, aData.InsertString, aData.Post);
                        // A failed insert leaves the field as it was and does not count as a
                        // change, so the remaining columns are still tried.
                        if (tEditResult.Result == false)
                            continue;

                        aBLLSeniorHotspotGuide.Title = tEditResult.NewValue;
                        tResult = true;
                    }
                    #endregion

                    #region 描述字段
                    if (tCloum == "描述")
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aBLLSeniorHotspotGuide.DescText))
                            continue;

                        WordEditResult tEditResult = WordEditHelper.WordEditInsert(aBLLSeniorHotspotGuide.DescText, aData.InsertString, aData.Post);
                        if (tEditResult.Result == false)
                            continue;

                        aBLLSeniorHotspotGuide.DescText = tEditResult.NewValue;
                        tResult = true;
                    }
                    #endregion

                    #region 图片URL
                    if (tCloum == "图片URL")
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aBLLSeniorHotspotGuide.ShowUrl))
                            continue;

                        WordEditResult tEditResult = WordEditHelper.WordEditInsert(aBLLSeniorHotspotGuide.ShowUrl, aData.InsertString, aData.Post);
                        if (tEditResult.Result == false)
                            continue;

                        aBLLSeniorHotspotGuide.ShowUrl = tEditResult.NewValue;
                        tResult = true;
                    }
                    #endregion

                    #region 目标URL
                    if (tCloum == "目标URL")
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aBLLSeniorHotspotGuide.TargetUrl))
                            continue;

                        // URL fields go through the Http variant of the insert helper instead of
                        // the plain text one. The same applies to TargetUrl1 to TargetUrl3.
                        WordEditResult tEditResult = WordEditHelper.WordEditInsertHttp(aBLLSeniorHotspotGuide.TargetUrl, aData.InsertString, aData.Post);
                        if (tEditResult.Result == false)
                            continue;

                        aBLLSeniorHotspotGuide.TargetUrl = tEditResult.NewValue;
                        tResult = true;
                    }
                    #endregion

                    #region 高级文本1的类型
                    if (tCloum == "高级文本1的类型")
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aBLLSeniorHotspotGuide.H11))
                            continue;

                        WordEditResult tEditResult = WordEditHelper.WordEditInsert(aBLLSeniorHotspotGuide.H11, aData.InsertString, aData.Post);
                        if (tEditResult.Result == false)
                            continue;

                        aBLLSeniorHotspotGuide.H11 = tEditResult.NewValue;
                        tResult = true;
                    }
                    #endregion

                    #region 高级文本2的类型
                    if (tCloum == "高级文本2的类型")
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aBLLSeniorHotspotGuide.H21))
                            continue;

                        WordEditResult tEditResult = WordEditHelper.WordEditInsert(aBLLSeniorHotspotGuide.H21, aData.InsertString, aData.Post);
                        if (tEditResult.Result == false)
                            continue;

                        aBLLSeniorHotspotGuide.H21 = tEditResult.NewValue;
                        tResult = true;
                    }
                    #endregion

                    #region 高级文本3的类型
                    if (tCloum == "高级文本3的类型")
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aBLLSeniorHotspotGuide.H31))
                            continue;

                        WordEditResult tEditResult = WordEditHelper.WordEditInsert(aBLLSeniorHotspotGuide.H31, aData.InsertString, aData.Post);
                        if (tEditResult.Result == false)
                            continue;

                        aBLLSeniorHotspotGuide.H31 = tEditResult.NewValue;
                        tResult = true;
                    }
                    #endregion

                    #region 目标URL1
                    if (tCloum == "目标URL1")
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aBLLSeniorHotspotGuide.TargetUrl1))
                            continue;

                        WordEditResult tEditResult = WordEditHelper.WordEditInsertHttp(aBLLSeniorHotspotGuide.TargetUrl1, aData.InsertString, aData.Post);
                        if (tEditResult.Result == false)
                            continue;

                        aBLLSeniorHotspotGuide.TargetUrl1 = tEditResult.NewValue;
                        tResult = true;
                    }
                    #endregion

                    #region 目标URL2
                    if (tCloum == "目标URL2")
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aBLLSeniorHotspotGuide.TargetUrl2))
                            continue;

                        WordEditResult tEditResult = WordEditHelper.WordEditInsertHttp(aBLLSeniorHotspotGuide.TargetUrl2, aData.InsertString, aData.Post);
                        if (tEditResult.Result == false)
                            continue;

                        aBLLSeniorHotspotGuide.TargetUrl2 = tEditResult.NewValue;
                        tResult = true;
                    }
                    #endregion

                    #region 目标URL3
                    if (tCloum == "目标URL3")
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aBLLSeniorHotspotGuide.TargetUrl3))
                            continue;

                        WordEditResult tEditResult = WordEditHelper.WordEditInsertHttp(aBLLSeniorHotspotGuide.TargetUrl3, aData.InsertString, aData.Post);
                        if (tEditResult.Result == false)
                            continue;

                        aBLLSeniorHotspotGuide.TargetUrl3 = tEditResult.NewValue;
                        tResult = true;
                    }
                    #endregion

                    #region 属性名称1_1
                    if (tCloum == "属性名称1_1")
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aBLLSeniorHotspotGuide.SubpathText11))
                            continue;

                        WordEditResult tEditResult = WordEditHelper.WordEditInsert(aBLLSeniorHotspotGuide.SubpathText11, aData.InsertString, aData.Post);
                        if (tEditResult.Result == false)
                            continue;

                        aBLLSeniorHotspotGuide.SubpathText11 = tEditResult.NewValue;
                        tResult = true;
                    }
                    #endregion

                    #region 属性名称1_2
                    if (tCloum == "属性名称1_2")
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aBLLSeniorHotspotGuide.SubpathText12))
                            continue;

                        WordEditResult tEditResult = WordEditHelper.WordEditInsert(aBLLSeniorHotspotGuide.SubpathText12, aData.InsertString, aData.Post);
                        if (tEditResult.Result == false)
                            continue;

                        aBLLSeniorHotspotGuide.SubpathText12 = tEditResult.NewValue;
                        tResult = true;
                    }
                    #endregion

                    #region 属性名称1_3
                    if (tCloum == "属性名称1_3")
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aBLLSeniorHotspotGuide.SubpathText13))
                            continue;

                        WordEditResult tEditResult = WordEditHelper.WordEditInsert(aBLLSeniorHotspotGuide.SubpathText13, aData.InsertString, aData.Post);
                        if (tEditResult.Result == false)
                            continue;

                        aBLLSeniorHotspotGuide.SubpathText13 = tEditResult.NewValue;
                        tResult = true;
                    }
                    #endregion

                    #region 属性名称2_1
                    if (tCloum == "属性名称2_1")
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aBLLSeniorHotspotGuide.SubpathText21))
                            continue;

                        WordEditResult tEditResult = WordEditHelper.WordEditInsert(aBLLSeniorHotspotGuide.SubpathText21, aData.InsertString, aData.Post);
                        if (tEditResult.Result == false)
                            continue;

                        aBLLSeniorHotspotGuide.SubpathText21 = tEditResult.NewValue;
                        tResult = true;
                    }
                    #endregion

                    #region 属性名称2_2
                    if (tCloum == "属性名称2_2")
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aBLLSeniorHotspotGuide.SubpathText22))
                            continue;

                        WordEditResult tEditResult = WordEditHelper.WordEditInsert(aBLLSeniorHotspotGuide.SubpathText22, aData.InsertString, aData.Post);
                        if (tEditResult.Result == false)
                            continue;

                        aBLLSeniorHotspotGuide.SubpathText22 = tEditResult.NewValue;
                        tResult = true;
                    }
                    #endregion

                    #region 属性名称2_3
                    if (tCloum == "属性名称2_3")
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aBLLSeniorHotspotGuide.SubpathText23))
                            continue;

                        WordEditResult tEditResult = WordEditHelper.WordEditInsert(aBLLSeniorHotspotGuide.SubpathText23, aData.InsertString, aData.Post);
                        if (tEditResult.Result == false)
                            continue;

                        aBLLSeniorHotspotGuide.SubpathText23 = tEditResult.NewValue;
                        tResult = true;
                    }
                    #endregion

                    #region 属性名称3_1
                    if (tCloum == "属性名称3_1")
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aBLLSeniorHotspotGuide.SubpathText31))
                            continue;

                        WordEditResult tEditResult = WordEditHelper.WordEditInsert(aBLLSeniorHotspotGuide.SubpathText31, aData.InsertString, aData.Post);
                        if (tEditResult.Result == false)
                            continue;

                        aBLLSeniorHotspotGuide.SubpathText31 = tEditResult.NewValue;
                        tResult = true;
                    }
                    #endregion

                    #region 属性名称3_2
                    if (tCloum == "属性名称3_2")
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aBLLSeniorHotspotGuide.SubpathText32))
                            continue;

                        WordEditResult tEditResult = WordEditHelper.WordEditInsert(aBLLSeniorHotspotGuide.SubpathText32, aData.InsertString, aData.Post);
                        if (tEditResult.Result == false)
                            continue;

                        aBLLSeniorHotspotGuide.SubpathText32 = tEditResult.NewValue;
                        tResult = true;
                    }
                    #endregion

                    #region 属性名称3_3
                    if (tCloum == "属性名称3_3")
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aBLLSeniorHotspotGuide.SubpathText33))
                            continue;

                        WordEditResult tEditResult = WordEditHelper.WordEditInsert(aBLLSeniorHotspotGuide.SubpathText33, aData.InsertString, aData.Post);
                        if (tEditResult.Result == false)
                            continue;

                        aBLLSeniorHotspotGuide.SubpathText33 = tEditResult.NewValue;
                        tResult = true;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged. Fields already changed on the entry keep their new
                // values, and the return value still reports whether any field changed before the
                // failure.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }

            return tResult;
        }

#if BSENIORHOTSPOTGUIDE_WORDDELETE_TEMPLATEID_CODE
        // Written for another product's map-patch columns (TemplateId, Code) and its model-side data layer
        // (GetJW_SeniorHotspotGuideByUUID/Update); nothing in the first commit calls it.
        /// <summary>
        /// 怎样批量删除
        /// </summary>
        /// <param name="aComm">任务管理器</param>
        /// <param name="aKey">库内任务</param>
        /// <param name="aSelectedUuid">选择的识别码</param>
        /// <param name="aData">条件数据包</param>
        /// <returns>编辑结果</returns>
        public static AdvEditResult WordDelete(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordDeleteEditModel aData)
        {

            // The transaction opens before the cancel check. The writer it holds is freed in the
            // finally block on every path.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();

            try
            {
                #region 检查必须数据
                if (aComm.IsCancel)
                {
                    // A cancel raised before any work starts returns false without touching any
                    // row.
                    _EditResult.Result = false;
                    return _EditResult;
                }
                #endregion

                #region 清除数据字段添加
                // These three columns are always cleared, whatever the caller selects. The chosen
                // columns are added after them, and duplicates are removed only when Update is
                // called.
                var _UpdateColumns = new List<string>() { "DescText", "ShowUrl", "TargetUrl" };

                _UpdateColumns.AddRange(aData.Coloums);

                #endregion

                #region 清除操作
                DateTime _UpdateTime = DateTime.Now;
                // Used as the progress denominator. An empty selection produces no groups, so the
                // division in the loop never runs and the empty transaction is committed.
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // 按配置条数分组，多线程处理
                var _TaskGroup = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);

                // Groups run in parallel and all share one DBHelper, and with it one open
                // transaction. Either every group's updates are committed together or all are
                // rolled back.
                Parallel.ForEach(_TaskGroup, tTaskGroup =>
                {
                    #region 重要的步骤
                    // Once any group sees cancellation, the shared flag makes every other group
                    // stop before it starts.
                    if (_TaskResult == false)
                        return;

                    if (aComm.IsCancel)
                    {
                        _TaskResult = false;
                        return;
                    }
                    #endregion

                    foreach (long tUUID in tTaskGroup)
                    {
                        #region 重要的步骤
                        // This is checked again for every entry, so a cancellation raised
                        // mid-group stops the other groups at their next entry. The return leaves
                        // the whole group, not just this entry.
                        if (_TaskResult == false)
                            return;

                        if (aComm.IsCancel)
                        {
                            _TaskResult = false;
                            return;
                        }
                        #endregion

                        #region 修改图斑的属性
                        MSeniorHotspotGuide _myMSeniorHotspotGuide = new MSeniorHotspotGuide()
                        {
                            UUID = tUUID
                        };

                        // Reads the current row inside the open transaction. The result is both
                        // the source for Update and the "before" image used for the backup.
                        var _OldData = _myMSeniorHotspotGuide.GetJW_SeniorHotspotGuideByUUID(_DBHelper);

                        // Entries that no longer exist are skipped silently. They are not counted
                        // in the progress, so the bar may finish below the total.
                        if (_OldData == null)
                            continue;

                        // The update is applied only to the listed columns. A count of 0 means no
                        // row was written.
                        var tCount = _myMSeniorHotspotGuide.Update(_DBHelper, _OldData, _UpdateColumns.Distinct().ToList());

                        // 记录有修改的
                        if (tCount > 0 && aData.NeedBackup)
                        {
                            // Records the pre-change row only when something was written and the
                            // caller asked for a backup. The backup is staged here and is
                            // persisted only by the commit after the loop.
                            _GridAgent.AddUpdate(_OldData, _UpdateColumns);

                        }
                        #endregion

                        #region 设置所有相关状态修改状态
                        // The status is marked for every entry that was found, even when Update
                        // wrote nothing.
                        _TreeStatus.AddUpdateStatus(_OldData.TemplateId, _OldData.Code, _OldData.UUID);
                        #endregion

                        #region 进度计算
                        _TaskCurrentCount++;
                        aComm.CommandText = $"正在清除 : {_TaskCurrentCount}/{_TaskTotalCount}";
                        // Progress is on a scale of 0 to 1000, not 0 to 100. For example, 25 of
                        // 200 entries gives 25 / 200 × 1000 = 125.
                        aComm.CommandValue = ((decimal)_TaskCurrentCount / _TaskTotalCount * 1000M);
                        #endregion

                    }
                });

                // This also catches a cancellation that arrived after the last group finished, so
                // nothing is committed once cancel has been requested.
                if (_TaskResult == false || aComm.IsCancel)
                {
                    // Rolling back here discards every group's updates. Staged backup and status
                    // changes are never committed on this path.
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // 提交一次
                _DBHelper.Commit();


                // The backup index and tree status are committed only after the database commit
                // succeeds. That way they never describe changes that were rolled back.
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }

                _TreeStatus.Commit();
                // Result is true only on this path. Cancellation, early exit and exceptions all
                // return false.
                _EditResult.Result = true;


                return _EditResult;

                #endregion
            }
            catch (Exception ex)
            {
                // Any exception from the loop or the commits leads here. It is logged, not
                // rethrown, and the caller only sees Result = false.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // The writer is released on every exit, including the early cancel return and the
                // exception path. This keeps the database from staying locked for later tasks.
                _DBHelper.ReleaseWriter();
            }
        }
#endif
    }
}
