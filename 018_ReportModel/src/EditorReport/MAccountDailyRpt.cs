/*
 * Adds no members; it has the same properties and notifications as JW_AccountDailyRpt.
 */
using System.Windows.Controls;


using Report.Model.EditorReport.Base;

using Pro.Common;

namespace Report.Model.EditorReport
{
    public class MAccountDailyRpt : JW_AccountDailyRpt
    {
    }
}
