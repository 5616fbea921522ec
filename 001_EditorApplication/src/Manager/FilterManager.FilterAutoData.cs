/*
 * Builds an auto-match report for one report kind picked by the numeric type. It takes the
 * matching row list from the incoming AutoEntity and drops rows that share an ID. It then hands
 * that list to one lookup method on an Auto instance and returns whatever entity that method
 * produces. Idea and keyword results get one extra repository lookup per row to fill in a URL.
 * Several type codes read the same source list and differ only in which Auto method they call.
 */
using Editor.BLL;
using Editor.DalInterface;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.Domain.ViewModel;
using Prilarix.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Editor.Application.Manager
{
    public partial class FilterManager
    {
        /// <summary>
        /// 过滤添自动匹配数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="type">1计划，2单元，3创意,4关键词，5附加链接,6电话，7转化时间,8转化来源,9转化设备,10转化类型,11自定义组件,12跟踪模式,13跟踪设备,14跟踪浏览器,15蹊径跟踪系统,16屏蔽词,17点击价格,18地域</param>
        public async Task<AutoEntity> FilterAutoData(AutoEntity data, int type)
        {
            // One Auto instance serves every branch. The result starts as a fresh empty
            // AutoEntity, so a type outside 1 to 18 returns that empty entity rather than null.
            Auto zdrr_auto = new Auto();
            AutoEntity pra = new AutoEntity();
            if (type == 1)
            {
                List<MPlanRpt> plans = data.PlanRpts;
                // DistinctBy keeps the first row seen for each ID, so rows with IDs 5, 7, 5 reach
                // the lookup as 5, 7. Every branch below repeats this step on its own list.
                plans = plans.DistinctBy(c => c.ID).ToList();
                pra = await zdrr_auto.GetPlanRpt(plans);
            }
            else if (type == 2)
            {
                List<MGroupRpt> plans = data.GroupRpts;
                plans = plans.DistinctBy(c => c.ID).ToList();
                pra = await zdrr_auto.GetGroupRpt(plans);
            }
            else if (type == 3)
            {
                // The repository is created before the lookup so the loop below can reuse it for
                // every returned idea.
                var ideaRepo = new IdeaRepo();
                List<MIdeaRpt> plans = data.IdeaRpts;
                plans = plans.DistinctBy(c => c.ID).ToList();
                pra = await zdrr_auto.GetIdeaRpt(plans);
                // This issues one FindForView call per returned idea. If that call returns null,
                // or its FullUrl is null, the row shows the placeholder "暂无" instead.
                pra.IdeaRpts.ForEach(item =>
                {
                    item.FullUrl = ideaRepo.FindForView(item.ID)?.FullUrl ?? "暂无";
                });
            }
            else if (type == 4)
            {
                // Same pattern as the idea branch, but for keywords.
                var keywordRepo = new KeywordRepo();
                List<MKeywordRpt> plans = data.KeywordRpts;
                plans = plans.DistinctBy(c => c.ID).ToList();
                pra = await zdrr_auto.GetKeywordRpt(plans);
                pra.KeywordRpts.ForEach(item =>
                {
                    // A missing keyword record or a null ShowUrl falls back to "暂无", one lookup
                    // per keyword.
                    item.ShowUrl = keywordRepo.FindForView(item.ID)?.ShowUrl ?? "暂无";
                });
            }
            else if (type == 5)
            {
                List<MSublinkRpt> plans = data.SublinkRpts;
                plans = plans.DistinctBy(c => c.ID).ToList();
                pra = await zdrr_auto.GetSublinkRpt(plans);
            }
            else if (type == 6)
            {
                List<MPhoneRpt> plans = data.PhoneRpts;
                plans = plans.DistinctBy(c => c.ID).ToList();
                pra = await zdrr_auto.GetPhoneRpt(plans);
            }
            else if (type == 7)
            {
                // Types 7 through 10 all read ConvRpts. Only the Auto method called afterwards
                // differs.
                List<MConvRpt> plans = data.ConvRpts;
                plans = plans.DistinctBy(c => c.ID).ToList();
                pra = await zdrr_auto.GetConvRpt(plans);
            }
            else if (type == 8)
            {
                List<MConvRpt> plans = data.ConvRpts;
                plans = plans.DistinctBy(c => c.ID).ToList();
                pra = await zdrr_auto.GetConvSourceRpt(plans);
            }
            else if (type == 9)
            {
                List<MConvRpt> plans = data.ConvRpts;
                plans = plans.DistinctBy(c => c.ID).ToList();
                pra = await zdrr_auto.GetConvDeviceRpt(plans);
            }
            else if (type == 10)
            {
                List<MConvRpt> plans = data.ConvRpts;
                plans = plans.DistinctBy(c => c.ID).ToList();
                pra = await zdrr_auto.GetConvTypeRpt(plans);
            }
            else if (type == 11)
            {
                // Types 11 through 15 all read CustomRpts and differ only in the Auto method
                // called.
                List<MCustomRpt> plans = data.CustomRpts;
                plans = plans.DistinctBy(c => c.ID).ToList();
                pra = await zdrr_auto.GetCustomRpt(plans);
            }
            else if (type == 12)
            {
                List<MCustomRpt> plans = data.CustomRpts;
                plans = plans.DistinctBy(c => c.ID).ToList();
                pra = await zdrr_auto.GetJsMonitorSourceRpt(plans);
            }
            else if (type == 13)
            {
                List<MCustomRpt> plans = data.CustomRpts;
                plans = plans.DistinctBy(c => c.ID).ToList();
                pra = await zdrr_auto.GetJsMonitorDeviceRpt(plans);
            }
            else if (type == 14)
            {
                List<MCustomRpt> plans = data.CustomRpts;
                plans = plans.DistinctBy(c => c.ID).ToList();
                pra = await zdrr_auto.GetJsMonitorBrowserRpt(plans);
            }
            else if (type == 15)
            {
                List<MCustomRpt> plans = data.CustomRpts;
                plans = plans.DistinctBy(c => c.ID).ToList();
                pra = await zdrr_auto.GetJsMonitorSysteamRpt(plans);
            }
            else if (type == 16)
            {
                // Types 16 through 18 all read TrackingRpts and differ only in the Auto method
                // called.
                List<MTrackingRpt> plans = data.TrackingRpts;
                plans = plans.DistinctBy(c => c.ID).ToList();
                pra = await zdrr_auto.GetTrackingRpt(plans);
            }
            else if (type == 17)
            {
                List<MTrackingRpt> plans = data.TrackingRpts;
                plans = plans.DistinctBy(c => c.ID).ToList();
                pra = await zdrr_auto.GetClickPriceRpt(plans);
            }
            else if (type == 18)
            {
                List<MTrackingRpt> plans = data.TrackingRpts;
                plans = plans.DistinctBy(c => c.ID).ToList();
                pra = await zdrr_auto.GetAreaRpt(plans);
            }
            // This returns the entity built by the chosen Auto method, or the empty default when
            // no branch matched.
            return pra;
        }
    }
}
