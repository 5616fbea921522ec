/*
 * Defines three negative position codes: Header, UpLimit and DownLimit.
 */
namespace Report.MainReport.CustomControls.CenterGrid
{
    enum CustomDataGridMousePost
    {
        Header=-1,
        UpLimit=-2,
        DownLimit=-3,
    }
}
