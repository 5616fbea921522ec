/*
 * Holds thirteen internal volatile integer slots with the same shape as the other index classes,
 * and the constructor sets each slot to -1.
 */
namespace Report.BLL.Report
{
    public class RegionReportIndex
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

        /// <summary>
        /// Because of NoInlining, the JIT emits a separate call for each new instance instead of
        /// copying these assignments into its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RegionReportIndex()
        {
            // These thirteen assignments must stay in step with the field list, because a field
            // added without one here would start at 0 instead of -1.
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
        }

    }
}
