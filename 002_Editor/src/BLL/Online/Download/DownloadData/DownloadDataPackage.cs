/*
 * Holds one downloaded batch as an item type plus a list of title, column and data strings; Clear
 * empties that list in place and does nothing when it is null.
 */
using Editor.Domain.Common;
using System.Collections.Generic;

namespace Editor.BLL.Online.Download.DownloadData
{
    class DownloadDataPackage
    {
        internal EDownloadItemType ItemType { get; set; }
        internal List<DownloadDataPackageItem> Package { get; set; }
        internal void Clear()
        {
            if (Package != null)
            {
                Package.Clear();
            }
        }
    }
    class DownloadDataPackageItem
    {
        internal string Title { get; set; }
        internal string Column { get; set; }
        internal string Data { get; set; }
    }
}
