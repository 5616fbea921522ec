/*
 * Holds eighteen integer slots, and each one starts at -1 when an instance is built. The fields
 * are internal, so only code in the same assembly can reach them. They are volatile, so a single
 * read or write is not cached or reordered across threads, but a read followed by a write is still
 * not atomic.
 */
namespace Report.BLL.Report
{
    public class CommonReportIndex
    {
        internal volatile int ColumnIndex1;

        internal volatile int ColumnIndex2;

        internal volatile int ColumnIndex3;

        internal volatile int ColumnIndex4;

        internal volatile int ColumnIndex5;

        internal volatile int ColumnIndex6;

        internal volatile int ColumnIndex7;

        internal volatile int ColumnIndex8;

        internal volatile int ColumnIndex9;

        internal volatile int ColumnIndex10;

        internal volatile int ColumnIndex11;

        internal volatile int ColumnIndex12;

        internal volatile int ColumnIndex13;

        internal volatile int ColumnIndex14;

        internal volatile int ColumnIndex15;

        internal volatile int ColumnIndex16;

        internal volatile int ColumnIndex17;

        internal volatile int ColumnIndex18;

        /// <summary>
        /// NoInlining keeps the JIT from folding this constructor into its callers, so it always
        /// runs as its own call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CommonReportIndex()
        {
            // Each slot starts at -1 rather than the int default of 0, which is also the first
            // zero-based position, so a slot never assigned can be told apart.
            ColumnIndex1 = -1;
            ColumnIndex2 = -1;
            ColumnIndex3 = -1;
            ColumnIndex4 = -1;
            ColumnIndex5 = -1;
            ColumnIndex6 = -1;
            ColumnIndex7 = -1;
            ColumnIndex8 = -1;
            ColumnIndex9 = -1;
            ColumnIndex10 = -1;
            ColumnIndex11 = -1;
            ColumnIndex12 = -1;
            ColumnIndex13 = -1;
            ColumnIndex14 = -1;
            ColumnIndex15 = -1;
            ColumnIndex16 = -1;
            ColumnIndex17 = -1;
            ColumnIndex18 = -1;
        }
    }
}
