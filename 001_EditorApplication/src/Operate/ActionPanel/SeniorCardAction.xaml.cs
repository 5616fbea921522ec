/*
 * WPF user control code-behind; its constructor only loads the layout declared in XAML.
 */
using System.Windows;
using System.Windows.Controls;


namespace Editor.Application.Operate.ActionPanel
{
    /// <summary>
    /// SeniorCardAction.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorCardAction : UserControl
    {
        public SeniorCardAction()
        {


            // Named XAML elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
