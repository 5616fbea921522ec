using System.Windows.Controls;

namespace Pro.EditorQH360Enterprise.Module
{
    /// <summary>
    /// 账户报表: the report centre's place in the main window.
    /// </summary>
    public class ModuleReportCenter : UserControl
    {
        /// <summary>
        /// The report centre's views go here.
        /// </summary>
        public Grid ReportContainer { get; } = new Grid();

        public ModuleReportCenter()
        {
            Content = ReportContainer;
        }
    }
}
