/*
 * Lists seven mouse states, plain or with Shift or Ctrl, zero meaning none.
 */
namespace Report.MainReport.CustomControls.CenterGrid
{
    enum CustomDataGridMouseStatus
    {
        None=0,
        Down = 1,
        Up = 2,
        ShiftDown=3,
        ShiftUp=4,
        CtrDown=5,
        CtrUp=6,
    }
}
