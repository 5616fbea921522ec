/*
 * Runs batch edits of tracking URLs and tracking parameters on a list of ids of one EDataType,
 * each as a task shown in a TaskProgressBar. Each entry method builds a TaskCommand around a
 * private worker, then hands ShowDialog an object array of key, ids, optional template and type,
 * which the worker reads back by position. The worker checks for cancel once, switches on the type
 * to the matching B-prefixed class's TrackURL, AddTrackPara or DelTrackPara, refreshes the display
 * for the DBKey, and reports the outcome through cmd.Complate. Exceptions inside the workers and
 * in BatchDelUrlPara are caught and logged, not rethrown.
 */
using System;
using System.Collections.Generic;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using static Pro.Custom.Log.MyLog;
using Editor.Application.Manager;
using Privonex.MainSDK.V2.MyEnums;
using Pro.Common;
using Editor.Application.CustomControls.CustomProgressBar;

namespace Editor.Application.BLL.EditorDispatcher
{
    /// <summary>
    /// Stateless dispatcher: every member is static and no field is kept, so all data for a run
    /// travels in the object array built by an entry method and unpacked by its worker.
    /// </summary>
    internal class BatchTrackPara
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TrackBatchClick(EDataType sType)
        {
            // The label is the cXKfDDsrWTI(124714) text followed by the type's GetAttachBinderData
            // value, so one click id (179) gives a separate label per EDataType. The final true
            // and the empty string are passed through unchanged.
            EditorTrackingManager.Click(EModuleCode.推广管理, 179, AJVSGGymFwyxc0YGN6.Cj7tohTsHhJeVmP48r.cXKfDDsrWTI(124714) + (sType).GetAttachBinderData(), "", true);
        }

        /// <summary>
        /// 批量跟踪URL
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ideaIds"></param>
        /// <param name="template"></param>
        /// <param name="sType"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void BatchTrackURL(DBKey key, List<long> ideaIds, MConditionTemplate template, EDataType sType)  //创意批量修改跟踪URL任务
        {
            // The click is recorded before the command is created, so it is counted even when
            // CreateCommand returns null and no task runs.
            TrackBatchClick(sType);
            // TrackURL is passed as the worker; its signature (TaskCommand, object[]) must stay in
            // step with what ShowDialog receives below. CreateCommand may give null, which is
            // handled by the check that follows.
            TaskCommand taskCommand = CommandManager.CreateCommand(key, AJVSGGymFwyxc0YGN6.Cj7tohTsHhJeVmP48r.cXKfDDsrWTI(59424), TrackURL, ETaskType.Upload, true);

            // A null command means nothing is shown and the method returns quietly, without an
            // error or a log entry.
            if (taskCommand != null)
            {
                TaskProgressBar bar = new TaskProgressBar(taskCommand, true, false, false);
                // Order is fixed: key at 0, ids at 1, template at 2, type at 3. TrackURL reads
                // these exact indices, so adding or reordering an entry here must be mirrored
                // there.
                bar.ShowDialog(new object[] { key, ideaIds, template, sType });
            }
        }

        /// <summary>
        /// Worker for BatchTrackURL: picks the per-type TrackURL handler, then completes the
        /// command with a success or failure message and refreshes the center display. Any
        /// exception ends in the catch, which completes with a null flag and logs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void TrackURL(TaskCommand cmd, object[] param)
        {
            try
            {
                // Cancel is checked only once, before any work; after the per-type handler starts,
                // this method does not check again, though the handler receives cmd and may.
                if (cmd.IsCancel)
                {
                    cmd.Complate(null, null, AJVSGGymFwyxc0YGN6.Cj7tohTsHhJeVmP48r.cXKfDDsrWTI(70500), 0);
                    return;
                }

                // The `as` casts give null rather than throwing when an entry has the wrong type,
                // so a bad key, list or template only fails later inside the handler or at
                // template.IsConv.
                DBKey key = param[0] as DBKey;
                List<long> ideaIds = param[1] as List<long>;
                MConditionTemplate template = param[2] as MConditionTemplate;
                // Unboxing does throw on a missing or wrong entry (an InvalidCastException or a
                // null reference), which lands in the catch and completes the task as failed.
                EDataType sType = (EDataType)param[3];
                // Starts as a fresh result so the default branch, which assigns nothing, still
                // leaves a non-null object for the result.Result check below.
                AdvEditResult result = new AdvEditResult();

                // One case per supported type, each calling the same-shaped TrackURL(cmd, key,
                // ideaIds, template) on its own class; adding a type needs a case here or it falls
                // to default.
                switch (sType)
                {
                    case EDataType.Keyword:
                        result = BKeyword.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.Idea:
                        result = BIdea.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.Android:
                        result = BAndroid.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.Ios:
                        result = BIos.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.Sublink:
                        result = BSublink.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorCss:
                        result = BSeniorCss.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorAndroid:
                        result = BSeniorAndroid.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorImgLink:
                        result = BSeniorImgLink.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorGolden:
                        result = BSeniorGolden.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorAndroidMulti:
                        result = BSeniorAndroidMulti.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorBooth:
                        result = BSeniorBooth.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorBanner:
                        result = BSeniorBanner.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorBooking:
                        result = BSeniorBooking.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorDetail:
                        result = BSeniorDetail.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorIos:
                        result = BSeniorIos.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorIosMulti:
                        result = BSeniorIosMulti.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorHunter:
                        result = BSeniorHunter.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorIndustryAdvancedStyle:
                        result = BSeniorIndustryAdvancedStyle.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorPanorama:  // 全景页
                        result = BSeniorPanorama.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorHolography:  // 全息页
                        result = BSeniorHolography.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorCard:  // 聚合页
                        result = BSeniorCard.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorHotspotGuide:  // 热区引导
                        result = BSeniorHotspotGuide.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorGoodsWindow:  // 商品展示橱窗
                        result = BSeniorGoodsWindow.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorArticleDetail:  // 文章详情
                        result = BSeniorArticleDetail.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorAndroidDetail:  // 安卓详情
                        result = BSeniorAndroidDetail.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorIosDetail:  // IOS详情
                        result = BSeniorIosDetail.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorHeaderAtlas:  // 头部图集
                        result = BSeniorHeaderAtlas.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorGoodsCardSubChain:  // 产品卡片及获客子链
                        result = BSeniorGoodsCardSubChain.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorGoodsCardSlogan:  // 产品卡片及标语
                        result = BSeniorGoodsCardSlogan.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorSupremeGoods:  // 至尊产品
                        result = BSeniorSupremeGoods.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorTagText:  // 纯文本标签
                        result = BSeniorTagText.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorTagAbstract:  // 摘要标签
                        result = BSeniorTagAbstract.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorSubChain:  // 内容获客子链
                        result = BSeniorSubChain.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorAtlas:  // 图片集合
                        result = BSeniorAtlas.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorNavigationSupremacy:  // 导航至尊
                        result = BSeniorNavigationSupremacy.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorIosMultiSupremacy:  // ios大行业多链接至尊
                        result = BSeniorIosMultiSupremacy.TrackURL(cmd, key, ideaIds, template);
                        break;
                    case EDataType.SeniorAndroidMultiSupremacy:  // 安卓大行业多链接至尊
                        result = BSeniorAndroidMultiSupremacy.TrackURL(cmd, key, ideaIds, template);
                        break;
                    // Types without a case do no work here; the outcome then depends only on the
                    // Result of the fresh AdvEditResult created above.
                    default:
                        break;
                }

                // Success completes the command first, then runs CheckManager.AdvEditResultCheck
                // on the same result, so that check sees the handler's full result only on this
                // branch.
                if (result.Result)
                {
                    cmd.Complate(true, null, AJVSGGymFwyxc0YGN6.Cj7tohTsHhJeVmP48r.cXKfDDsrWTI(59372), 0);
                    // Only reached when result.Result is true; the failure branch skips this
                    // check.
                    CheckManager.AdvEditResultCheck(result);

                    // The second tracking click uses EModuleCodeV2 and id 2026002 and is sent only
                    // when the template's IsConv is set, after a successful run.
                    if (template.IsConv)
                    {
                        EditorTrackingManager.Click(EModuleCodeV2.推广管理, 2026002, AJVSGGymFwyxc0YGN6.Cj7tohTsHhJeVmP48r.cXKfDDsrWTI(124732), "", true);
                    }
                }
                else
                {
                    // Failure reuses the cXKfDDsrWTI(58270) message also used by the catch blocks,
                    // so both a false result and an exception show the same text.
                    cmd.Complate(true, null, AJVSGGymFwyxc0YGN6.Cj7tohTsHhJeVmP48r.cXKfDDsrWTI(58270), 0);
                }

                // Refresh runs after Complate on both branches, and only the center display is
                // refreshed; the parameter workers also refresh the tree.
                MainManager.ToDisplayCenter(key);
            }
            catch (Exception ex)
            {
                // Exceptions complete with a null first flag, the same as cancel, instead of true
                // or false, and the same message as a false result.
                cmd.Complate(null, null, AJVSGGymFwyxc0YGN6.Cj7tohTsHhJeVmP48r.cXKfDDsrWTI(58270), 0);
                // The log call uses the cXKfDDsrWTI(124770) text, shared with AddUrlPara, so the
                // log entry does not tell the two workers apart; the exception object carries the
                // detail.
                Log.Print.Error(AJVSGGymFwyxc0YGN6.Cj7tohTsHhJeVmP48r.cXKfDDsrWTI(124770), ex);
            }
        }

        /// <summary>
        /// 批量增加追踪参数
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ideaIds"></param>
        /// <param name="sType"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void BatchAddUrlPara(DBKey key, List<long> ideaIds, EDataType sType)  // 批量增加追踪参数
        {
            // Same flow as BatchTrackURL, without a template: a click for the type, then a command
            // around AddUrlPara under the same cXKfDDsrWTI(59424) title.
            TrackBatchClick(sType);
            // A null command is again skipped silently by the check below.
            TaskCommand taskCommand = CommandManager.CreateCommand(key, AJVSGGymFwyxc0YGN6.Cj7tohTsHhJeVmP48r.cXKfDDsrWTI(59424), AddUrlPara, ETaskType.Upload, true);

            if (taskCommand != null)
            {
                TaskProgressBar bar = new TaskProgressBar(taskCommand, true, false, false);
                // Three entries only: key at 0, ids at 1, type at 2; AddUrlPara reads the type
                // from index 2, unlike TrackURL's index 3.
                bar.ShowDialog(new object[] { key, ideaIds, sType });
            }
        }

        /// <summary>
        /// Worker for BatchAddUrlPara: adds tracking parameters through the per-type AddTrackPara,
        /// refreshes center and tree, then completes with true or false according to the handler's
        /// bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddUrlPara(TaskCommand cmd, object[] param)
        {
            try
            {
                // Same single up-front cancel check as TrackURL; a cancelled task never reaches
                // the refresh calls.
                if (cmd.IsCancel)
                {
                    cmd.Complate(null, null, AJVSGGymFwyxc0YGN6.Cj7tohTsHhJeVmP48r.cXKfDDsrWTI(70500), 0);
                    return;
                }

                DBKey key = param[0] as DBKey;
                List<long> ideaIds = param[1] as List<long>;
                // Index 2 here, because BatchAddUrlPara puts no template in the array.
                EDataType sType = (EDataType)param[2];
                // Starts false, so any type left to the default branch completes as a failure.
                bool isRun = false;

                // Keyword and Idea call KeywordAddTrackPara and IdeaAddTrackPara; the other cases
                // call AddTrackPara. Android and Ios have no case in this switch and reach
                // default.
                switch (sType)
                {
                    case EDataType.Keyword:
                        isRun = BKeyword.KeywordAddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.Idea:
                        isRun = BIdea.IdeaAddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.Sublink:
                        isRun = BSublink.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorCss:
                        isRun = BSeniorCss.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorAndroid:
                        isRun = BSeniorAndroid.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorImgLink:
                        isRun = BSeniorImgLink.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorGolden:
                        isRun = BSeniorGolden.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorAndroidMulti:
                        isRun = BSeniorAndroidMulti.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorBooth:
                        isRun = BSeniorBooth.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorBanner:
                        isRun = BSeniorBanner.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorBooking:
                        isRun = BSeniorBooking.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorDetail:
                        isRun = BSeniorDetail.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorIos:
                        isRun = BSeniorIos.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorIosMulti:
                        isRun = BSeniorIosMulti.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorHunter:
                        isRun = BSeniorHunter.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorIndustryAdvancedStyle:
                        isRun = BSeniorIndustryAdvancedStyle.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorPanorama:  // 全景页
                        isRun = BSeniorPanorama.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorHolography:  // 全息页
                        isRun = BSeniorHolography.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorCard:  // 聚合页
                        isRun = BSeniorCard.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorHotspotGuide:  // 热区引导
                        isRun = BSeniorHotspotGuide.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorGoodsWindow:  // 商品展示橱窗
                        isRun = BSeniorGoodsWindow.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorArticleDetail:  // 文章详情
                        isRun = BSeniorArticleDetail.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorAndroidDetail:  // 安卓详情
                        isRun = BSeniorAndroidDetail.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorIosDetail:  // IOS详情
                        isRun = BSeniorIosDetail.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorHeaderAtlas:  // 头部图集
                        isRun = BSeniorHeaderAtlas.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorGoodsCardSubChain:  // 产品卡片及获客子链
                        isRun = BSeniorGoodsCardSubChain.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorGoodsCardSlogan:  // 产品卡片及标语
                        isRun = BSeniorGoodsCardSlogan.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorSupremeGoods:  // 至尊产品
                        isRun = BSeniorSupremeGoods.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorTagText:   // 纯文本标签
                        isRun = BSeniorTagText.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorTagAbstract: // 摘要标签
                        isRun = BSeniorTagAbstract.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorSubChain:   // 内容获客子链
                        isRun = BSeniorSubChain.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorAtlas:   // 图片集合
                        isRun = BSeniorAtlas.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorNavigationSupremacy:   // 导航至尊
                        isRun = BSeniorNavigationSupremacy.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorIosMultiSupremacy:    // ios大行业多链接至尊
                        isRun = BSeniorIosMultiSupremacy.AddTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorAndroidMultiSupremacy:    // 安卓大行业多链接至尊
                        isRun = BSeniorAndroidMultiSupremacy.AddTrackPara(cmd, key, ideaIds);
                        break;
                    // No call is made, isRun stays false, and the task completes with the false
                    // flag and the cXKfDDsrWTI(58270) message.
                    default:
                        break;
                }

                // The refresh comes before Complate here, the reverse of TrackURL, and runs
                // whether or not the handler reported success.
                MainManager.ToDisplayCenter(key);
                MainManager.ToDisplayTree(key);

                // The outcome is just the handler's bool; no result object is checked as in
                // TrackURL.
                if (isRun)
                {
                    cmd.Complate(true, null, AJVSGGymFwyxc0YGN6.Cj7tohTsHhJeVmP48r.cXKfDDsrWTI(58232), 0);
                }
                else
                {
                    // False rather than null separates a handler that returned false from the
                    // catch path, which passes null.
                    cmd.Complate(false, null, AJVSGGymFwyxc0YGN6.Cj7tohTsHhJeVmP48r.cXKfDDsrWTI(58270), 0);
                }
            }
            catch (Exception ex)
            {
                // Same completion and log text as TrackURL's catch, so callers see the same
                // failure for an exception in either worker.
                cmd.Complate(null, null, AJVSGGymFwyxc0YGN6.Cj7tohTsHhJeVmP48r.cXKfDDsrWTI(58270), 0);
                Log.Print.Error(AJVSGGymFwyxc0YGN6.Cj7tohTsHhJeVmP48r.cXKfDDsrWTI(124770), ex);
            }
        }


        /// <summary>
        /// 批量删除追踪参数
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ideaIds"></param>
        /// <param name="eType"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BatchDelUrlPara(DBKey key, List<long> ideaIds, EDataType eType)  // 批量删除追踪参数
        {
            // Unlike the other two entry methods, creation and display sit inside a try, and no
            // TrackBatchClick is sent first.
            try
            {
                // The command is built directly with new instead of through
                // CommandManager.CreateCommand, under the cXKfDDsrWTI(124796) title, with
                // DelUrlPara as the worker.
                TaskCommand taskCommand = new TaskCommand(key, AJVSGGymFwyxc0YGN6.Cj7tohTsHhJeVmP48r.cXKfDDsrWTI(124796), DelUrlPara, ETaskType.Upload, true);

                if (taskCommand != null)
                {
                    TaskProgressBar bar = new TaskProgressBar(taskCommand, true, false, false);
                    // Same three-entry layout as BatchAddUrlPara: key, ids, then type at index 2,
                    // as DelUrlPara expects.
                    bar.ShowDialog(new object[] { key, ideaIds, eType });
                }
            }
            catch (Exception ex)
            {
                // Any exception while building or showing the task is only logged, so the caller
                // gets no sign that nothing ran.
                Log.Print.Error(AJVSGGymFwyxc0YGN6.Cj7tohTsHhJeVmP48r.cXKfDDsrWTI(124806), ex);
            }
        }

        /// <summary>
        /// Worker for BatchDelUrlPara: mirrors AddUrlPara but calls the per-type DelTrackPara
        /// handlers, refreshes center and tree, then completes with the handler's bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void DelUrlPara(TaskCommand cmd, object[] param)
        {
            try
            {
                // Cancel is checked once, up front, the same as in the other workers.
                if (cmd.IsCancel)
                {
                    cmd.Complate(null, null, AJVSGGymFwyxc0YGN6.Cj7tohTsHhJeVmP48r.cXKfDDsrWTI(70500), 0);
                    return;
                }

                DBKey key = param[0] as DBKey;
                List<long> ideaIds = param[1] as List<long>;
                // Unboxed from index 2; a missing or wrong entry throws here and goes to the catch
                // below.
                EDataType sType = (EDataType)param[2];
                bool isRun = false;

                // Keyword and Idea use KeywordDelTrackPara and IdeaDelTrackPara, and the rest use
                // DelTrackPara. Android and Ios have no case and fall to default, the same as in
                // AddUrlPara.
                switch (sType)
                {
                    case EDataType.Keyword:
                        isRun = BKeyword.KeywordDelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.Idea:
                        isRun = BIdea.IdeaDelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.Sublink:
                        isRun = BSublink.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorCss:
                        isRun = BSeniorCss.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorAndroid:
                        isRun = BSeniorAndroid.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorImgLink:
                        isRun = BSeniorImgLink.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorGolden:
                        isRun = BSeniorGolden.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorAndroidMulti:
                        isRun = BSeniorAndroidMulti.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorBooth:
                        isRun = BSeniorBooth.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorBanner:
                        isRun = BSeniorBanner.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorBooking:
                        isRun = BSeniorBooking.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorDetail:
                        isRun = BSeniorDetail.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorIos:
                        isRun = BSeniorIos.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorIosMulti:
                        isRun = BSeniorIosMulti.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorHunter:
                        isRun = BSeniorHunter.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorIndustryAdvancedStyle:
                        isRun = BSeniorIndustryAdvancedStyle.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorPanorama:  // 全景页
                        isRun = BSeniorPanorama.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorHolography:  // 全息页
                        isRun = BSeniorHolography.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorCard:  // 聚合页
                        isRun = BSeniorCard.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorHotspotGuide:  // 热区引导
                        isRun = BSeniorHotspotGuide.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorGoodsWindow:  // 商品展示橱窗
                        isRun = BSeniorGoodsWindow.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorArticleDetail:  // 文章详情
                        isRun = BSeniorArticleDetail.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorAndroidDetail:  // 安卓详情
                        isRun = BSeniorAndroidDetail.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorIosDetail:  // IOS详情
                        isRun = BSeniorIosDetail.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorHeaderAtlas:  // 头部图集
                        isRun = BSeniorHeaderAtlas.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorGoodsCardSubChain:  // 产品卡片及获客子链
                        isRun = BSeniorGoodsCardSubChain.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorGoodsCardSlogan:  // 产品卡片及标语
                        isRun = BSeniorGoodsCardSlogan.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorSupremeGoods:  // 至尊产品
                        isRun = BSeniorSupremeGoods.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorTagText:   // 纯文本标签
                        isRun = BSeniorTagText.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorTagAbstract: // 摘要标签
                        isRun = BSeniorTagAbstract.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorSubChain:   // 内容获客子链
                        isRun = BSeniorSubChain.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorAtlas:   // 图片集合
                        isRun = BSeniorAtlas.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorNavigationSupremacy:   // 导航至尊
                        isRun = BSeniorNavigationSupremacy.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorAndroidMultiSupremacy:    // 安卓大行业多链接至尊
                        isRun = BSeniorAndroidMultiSupremacy.DelTrackPara(cmd, key, ideaIds);
                        break;
                    case EDataType.SeniorIosMultiSupremacy:    // ios大行业多链接至尊
                        isRun = BSeniorIosMultiSupremacy.DelTrackPara(cmd, key, ideaIds);
                        break;
                    // isRun stays false, so an unhandled type completes with the false flag.
                    default:
                        break;
                }

                // Center and tree are refreshed before completion, whatever the handler returned.
                MainManager.ToDisplayCenter(key);
                MainManager.ToDisplayTree(key);

                // The same messages as AddUrlPara are used for success (58232) and failure
                // (58270), so add and delete runs show the same completion text.
                if (isRun)
                {
                    cmd.Complate(true, null, AJVSGGymFwyxc0YGN6.Cj7tohTsHhJeVmP48r.cXKfDDsrWTI(58232), 0);
                }
                else
                {
                    cmd.Complate(false, null, AJVSGGymFwyxc0YGN6.Cj7tohTsHhJeVmP48r.cXKfDDsrWTI(58270), 0);
                }
            }
            catch (Exception ex)
            {
                // This catch only logs with its own cXKfDDsrWTI(124842) text; it does not call
                // cmd.Complate, unlike the catch blocks of the other two workers.
                Log.Print.Error(AJVSGGymFwyxc0YGN6.Cj7tohTsHhJeVmP48r.cXKfDDsrWTI(124842), ex);
            }
        }
    }
}
