using System.Windows.Controls;

namespace Pro.ReportQH360Client.Module
{
    /// <summary>
    /// 统计窗口: the report centre's place in the main window.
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
