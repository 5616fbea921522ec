using System.Windows.Controls;

namespace Pro.ReportShenmaClient.Module
{
    /// <summary>
    /// 统计窗口: the report centre's place in the main window.
    /// </summary>
    public partial class ModuleReportCenter : UserControl
    {
        public ModuleReportCenter()
        {
            InitializeComponent();
        }
    }
}
