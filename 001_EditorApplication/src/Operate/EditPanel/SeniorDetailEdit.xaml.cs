/*
 * Code-behind that only builds this control's layout from its XAML and adds no behavior of its
 * own.
 */
using Editor.Application.CustomControls.JwImageItem;
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.EditPanel
{
    /// <summary>
    /// Interaction logic for SeniorDetailEdit.xaml
    /// </summary>
    public partial class SeniorDetailEdit : UserControl
    {
        public SeniorDetailEdit()
        {
            // Elements named in the XAML stay null until this call loads the markup.
            InitializeComponent();
        }
    }
}
