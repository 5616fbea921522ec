using System.Collections.Generic;

namespace Editor.Domain.Common.Download
{
    /// <summary>
    /// 下载选择：要下载的计划及下载方式
    /// </summary>
    public class DownloadSelectInfo
    {
        private List<long> _PlanIDs = new List<long>();
        /// <summary>
        /// 要下载的计划ID
        /// </summary>
        public List<long> PlanIDs { get { return this._PlanIDs; } set { this._PlanIDs = value; } }

        /// <summary>
        /// 下载前是否清除本地的其他数据
        /// </summary>
        public bool ClearOther { get; set; }

        /// <summary>
        /// 是否下载高级样式（1：下载）
        /// </summary>
        public int IsDownloadSenior { get; set; }

        /// <summary>
        /// 是否下载扩展创意（1：下载）
        /// </summary>
        public int IsDownloadExIdea { get; set; }

        /// <summary>
        /// 是否下载分组的创意图片（1：下载）
        /// </summary>
        public int IsDownloadIdeaImg { get; set; }
    }
}
