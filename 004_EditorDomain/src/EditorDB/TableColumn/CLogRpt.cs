/*
 * Two column names, ReportDate and Status, each spelled like its constant.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CLogRpt
    {

        public const string ReportDate = "ReportDate";

        public const string Status = "Status";
    }
}
