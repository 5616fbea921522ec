/*
 * Holds seven volatile region report column positions, each starting at -1, visible only within
 * this assembly.
 */
namespace Editor.BLL.Report
{
    public class RegionReportIndex
    {
        internal volatile int RegionIndex01 = -1;
        internal volatile int RegionIndex02 = -1;
        internal volatile int RegionIndex03 = -1;
        internal volatile int RegionIndex04 = -1;
        internal volatile int RegionIndex05 = -1;
        internal volatile int RegionIndex06 = -1;
        internal volatile int RegionIndex07 = -1;
    }
}
