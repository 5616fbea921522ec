/*
 * Holds thirteen volatile query report column positions, all starting at -1; being internal, they
 * can be read or set only by code in the same assembly.
 */
namespace Editor.BLL.Report
{
    public class QueryReportIndex
    {
        internal volatile int QueryIndex01 = -1;
        internal volatile int QueryIndex02 = -1;
        internal volatile int QueryIndex03 = -1;
        internal volatile int QueryIndex04 = -1;
        internal volatile int QueryIndex05 = -1;
        internal volatile int QueryIndex06 = -1;
        internal volatile int QueryIndex07 = -1;
        internal volatile int QueryIndex08 = -1;
        internal volatile int QueryIndex09 = -1;
        internal volatile int QueryIndex10 = -1;
        internal volatile int QueryIndex11 = -1;
        internal volatile int QueryIndex12 = -1;
        internal volatile int QueryIndex13 = -1;
    }
}
