/*
 * A WPF user control whose constructor only builds its content from markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.EditPanel
{
    /// <summary>
    /// SeniorImgLinkEdit.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorImgLinkEdit : UserControl
    {
        public SeniorImgLinkEdit()
        {
            // Named elements from the markup are null until this call runs.
            InitializeComponent();




        }
    }
}
