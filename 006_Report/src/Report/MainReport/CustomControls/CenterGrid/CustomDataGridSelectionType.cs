/*
 * Defines two selection modes, Single as zero and Multiple as one.
 */
using System;

namespace Report.MainReport.CustomControls.CenterGrid
{
    enum CustomDataGridSelectionType
    {
        Single=0,
        Multiple=1,
    }
}
