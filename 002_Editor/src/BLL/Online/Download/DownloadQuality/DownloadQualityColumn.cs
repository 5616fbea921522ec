using System.Collections.Generic;

namespace Editor.BLL.Online.Download.DownloadQuality
{
    /// <summary>
    /// 下载数据状态报表的表头列模型
    /// </summary>
    class DownloadQualityColumn
    {
        /// <summary>
        /// 神马列模型
        /// </summary>
        internal static readonly Dictionary<EDownloadItemType, List<DownloadColumnItem>> ShenmaColumn
            = new Dictionary<EDownloadItemType, List<DownloadColumnItem>>()
                {
                    {
                        EDownloadItemType.Plan,
                        new List<DownloadColumnItem>()
                        {
                            new DownloadColumnItem() { Title = "campaignId", Column = "ID"},
                            new DownloadColumnItem() { Title = "status", Column = "OnlineStatus"}
                        } //计划
                    },
                    {
                        EDownloadItemType.Group,
                        new List<DownloadColumnItem>()
                        {
                            new DownloadColumnItem() { Title = "campaignId", Column = "PlanID"},
                            new DownloadColumnItem() { Title = "adgroupId", Column = "ID"},
                            new DownloadColumnItem() { Title = "status", Column = "OnlineStatus"}
                        } //推广组
                    },
                    {
                        EDownloadItemType.Keyword,
                        new List<DownloadColumnItem>()
                        {
                            new DownloadColumnItem() { Title = "campaignId", Column = "PlanID"},
                            new DownloadColumnItem() { Title = "adgroupId", Column = "GroupID"},
                            new DownloadColumnItem() { Title = "keywordId", Column = "ID"},
                            new DownloadColumnItem() { Title = "status", Column = "OnlineStatus"},
                            new DownloadColumnItem() { Title = "PCQuality", Column = "PCQuality"},
                            new DownloadColumnItem() { Title = "mobileQuality", Column = "MobileQuality"},
                            new DownloadColumnItem() { Title = "PCReason", Column = "PCReason"},
                            new DownloadColumnItem() { Title = "mobileReason", Column = "MobileReason"}
                        } //关键词
                    },
                    {
                        EDownloadItemType.Idea,
                        new List<DownloadColumnItem>()
                        {
                            new DownloadColumnItem() { Title = "campaignId", Column = "PlanID"},
                            new DownloadColumnItem() { Title = "adgroupId", Column = "GroupID"},
                            new DownloadColumnItem() { Title = "creativeTemplateId", Column = "creativeTemplateId"},
                            new DownloadColumnItem() { Title = "creativeId", Column = "ID"},
                            new DownloadColumnItem() { Title = "status", Column = "OnlineStatus"}
                        } //创意
                    }
                };

        /// <summary>
        /// 搜狗列模型
        /// </summary>
        internal static readonly Dictionary<EDownloadItemType, List<DownloadColumnItem>> SogouColumn
            = new Dictionary<EDownloadItemType, List<DownloadColumnItem>>()
                {
                    {
                        EDownloadItemType.Plan,
                        new List<DownloadColumnItem>()
                        {
                            new DownloadColumnItem() { Title = "推广计划ID", Column = "ID"},
                            new DownloadColumnItem() { Title = "推广计划状态", Column = "OnlineStatus"}
                        } //计划
                    },
                    {
                        EDownloadItemType.Group,
                        new List<DownloadColumnItem>()
                        {
                            new DownloadColumnItem() { Title = "推广计划ID", Column = "PlanID"},
                            new DownloadColumnItem() { Title = "推广组ID", Column = "ID"},
                            new DownloadColumnItem() { Title = "推广组状态", Column = "OnlineStatus"}
                        } //推广组
                    },
                    {
                        EDownloadItemType.Keyword,
                        new List<DownloadColumnItem>()
                        {
                            new DownloadColumnItem() { Title = "推广计划ID", Column = "PlanID"},
                            new DownloadColumnItem() { Title = "推广组ID", Column = "GroupID"},
                            new DownloadColumnItem() { Title = "关键词ID", Column = "ID"},
                            new DownloadColumnItem() { Title = "关键词状态", Column = "OnlineStatus"},
                            new DownloadColumnItem() { Title = "关键词质量度", Column = "PCQuality"},
                            new DownloadColumnItem() { Title = "关键词移动质量度", Column = "MobileQuality"}
                        } //关键词
                    },
                    {
                        EDownloadItemType.Idea,
                        new List<DownloadColumnItem>()
                        {
                            new DownloadColumnItem() { Title = "推广计划ID", Column = "PlanID"},
                            new DownloadColumnItem() { Title = "推广组ID", Column = "GroupID"},
                            new DownloadColumnItem() { Title = "创意ID", Column = "ID"},
                            new DownloadColumnItem() { Title = "创意状态", Column = "OnlineStatus"}
                        } //创意
                    },
                    {
                        EDownloadItemType.CrownStyle,
                        new List<DownloadColumnItem>()
                        {
                            new DownloadColumnItem() { Title = "推广计划ID", Column = "PlanID"},
                            new DownloadColumnItem() { Title = "推广组ID", Column = "GroupID"},
                            new DownloadColumnItem() { Title = "附加创意ID", Column = "ID"},
                            new DownloadColumnItem() { Title = "附加创意子链状态", Column = "OnlineStatus"},
                            new DownloadColumnItem() { Title = "附加创意图片状态", Column = "PicStatus"}
                        } //附加创意
                    },
                    {
                        EDownloadItemType.MobileCrownStyle,
                        new List<DownloadColumnItem>()
                        {
                            new DownloadColumnItem() { Title = "推广计划ID", Column = "PlanID"},
                            new DownloadColumnItem() { Title = "推广组ID", Column = "GroupID"},
                            new DownloadColumnItem() { Title = "移动附加创意ID", Column = "ID"},
                            new DownloadColumnItem() { Title = "移动附加创意子链状态", Column = "OnlineStatus"},
                            new DownloadColumnItem() { Title = "移动附加创意图片状态", Column = "PicStatus"}
                        } //移动附加创意
                    }
                };
    }
}
