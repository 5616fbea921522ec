/*
 * Holds five volatile account report column positions, each starting at -1.
 */
namespace Editor.BLL.Report
{
    public class AccReportIndex
    {
        internal volatile int AccCostIndex = -1;
        internal volatile int AccClickIndex = -1;
        internal volatile int AccShowIndex = -1;
        internal volatile int AccPriceIndex = -1;
        internal volatile int AccTargetIndex = -1;
    }
}
