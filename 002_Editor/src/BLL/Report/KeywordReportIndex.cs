/*
 * Holds twelve volatile keyword report column positions, all starting at -1; being internal, they
 * can be read or set only by code in the same assembly.
 */
namespace Editor.BLL.Report
{
    public class KeywordReportIndex
    {
        internal volatile int KeywordIndex01 = -1;
        internal volatile int KeywordIndex02 = -1;
        internal volatile int KeywordIndex03 = -1;
        internal volatile int KeywordIndex04 = -1;
        internal volatile int KeywordIndex05 = -1;
        internal volatile int KeywordIndex06 = -1;
        internal volatile int KeywordIndex07 = -1;
        internal volatile int KeywordIndex08 = -1;
        internal volatile int KeywordIndex09 = -1;
        internal volatile int KeywordIndex10 = -1;
        internal volatile int KeywordIndex11 = -1;
        internal volatile int KeywordIndex12 = -1;
    }
}
