/*
 * Declares PermissionManager, an internal class that has no members.
 */
namespace Report.MainReport.Manage
{
    class PermissionManager
    {
    }
}
