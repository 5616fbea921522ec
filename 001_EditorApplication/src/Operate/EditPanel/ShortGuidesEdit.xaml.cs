/*
 * WPF user control whose code-behind only loads its XAML layout.
 */
using Editor.BLL;
using Editor.Domain;
using Prilarix.Common;
using Pro.Common;
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.EditPanel
{
    /// <summary>
    /// ShortGuidesEdit.xaml 的交互逻辑
    /// </summary>
    public partial class ShortGuidesEdit : UserControl
    {
        public ShortGuidesEdit()
        {
            // Named XAML elements stay null until this call loads the markup.
            InitializeComponent();
        }
    }
}
