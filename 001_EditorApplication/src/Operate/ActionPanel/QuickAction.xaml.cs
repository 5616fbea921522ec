using System.Windows.Controls;

namespace Editor.Application.Operate.ActionPanel
{
    /// <summary>
    /// 快捷操作面板: the buttons QuickActionHelper wires (download, import, export, backup, upload).
    /// </summary>
    public partial class QuickAction : UserControl
    {
        public QuickAction()
        {
            InitializeComponent();
            new QuickActionHelper(this);
        }
    }
}
