/*
 * Lists four display states, from NotShow at zero to Show at three.
 */
namespace Report.MainReport.CustomProgressBar
{
    enum ShowState
    {
        NotShow=0,
        Closed=1,
        Hide=2,
        Show=3,
    }
}
