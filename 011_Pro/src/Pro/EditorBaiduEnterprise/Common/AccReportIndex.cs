/*
 * Holds five report position indexes as volatile int fields that only code in the same assembly
 * can reach.
 */
namespace Pro.EditorBaiduEnterprise.Common
{
    public class AccReportIndex
    {
        internal volatile int RowIndex;
        internal volatile int ColumnIndex;
        internal volatile int SectionIndex;
        internal volatile int ItemIndex;
        internal volatile int PageIndex;
        /// <summary>
        /// Every index starts at -1 rather than the int default of 0.
        /// </summary>
        public AccReportIndex() { RowIndex = -1; ColumnIndex = -1; SectionIndex = -1; ItemIndex = -1; PageIndex = -1; }
    }
}
