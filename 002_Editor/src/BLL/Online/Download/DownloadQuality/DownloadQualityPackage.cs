/*
 * Carries one downloaded batch: its item type, the template id used for it, and a list of cells
 * each holding a title, a column and text data.
 */
using System.Collections.Generic;

namespace Editor.BLL.Online.Download.DownloadQuality
{
    class DownloadQualityPackage
    {
        internal EDownloadItemType ItemType
        {
            set;
            get;
        }

        internal List<DownloadQualityPackageItem> Package
        {
            set;
            get;
        }

        /// <summary>
        /// 跨页时，SetReportFields 模板id不同 需要下载数据时区分
        /// </summary>
        internal int TemplateId { set; get; }

        /// <summary>
        /// Empties the existing list in place and keeps the same instance; a null Package stays
        /// null.
        /// </summary>
        internal void Clear()
        {
            if (Package != null)
            {
                Package.Clear();
            }
        }
    } 

    class DownloadQualityPackageItem
    {
        internal string Title
        {
            set;
            get;
        }

        internal string Column
        {
            set;
            get;
        }

        /// <summary>
        /// The cell's value, held as text.
        /// </summary>
        internal string Data
        {
            set;
            get;
        }
    }
}
