/*
 * Code-behind for a WPF user control whose constructor just builds the control from its XAML
 * markup.
 */
using Editor.Application.Operate.EditPanel;
using Editor.Domain;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Editor.Application.Operate.EditPanel
{
    /// <summary>
    /// PCShortSublinksEdit.xaml 的交互逻辑
    /// </summary>
    public partial class PCShortSublinksEdit : UserControl
    {
        public PCShortSublinksEdit()
        {
       
            // Named XAML elements stay null until this call creates them.
            InitializeComponent();
        }
    }
}
