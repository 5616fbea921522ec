/*
 * Holds fifteen internal volatile integer slots that the constructor sets to -1. The layout
 * matches CommonReportIndex, with three fewer slots.
 */
namespace Report.BLL.Report
{
    public class QueryReportIndex
    {
        /// <summary>
        /// Volatile orders and publishes each single read or write across threads, but an increment
        /// or a check-then-set on these fields is not atomic.
        /// </summary>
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

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public QueryReportIndex()
        {
            // Starting at -1 instead of 0 keeps a slot that was never assigned distinct from a
            // real zero-based position.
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
        }
    }
}
