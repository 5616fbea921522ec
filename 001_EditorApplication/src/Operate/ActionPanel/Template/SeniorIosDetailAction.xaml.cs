/*
 * Code-behind for a WPF user control whose constructor builds the layout declared in its paired
 * XAML markup.
 */
using Editor.DalInterface;
using Editor.Domain;
using System.Windows;
using System.Windows.Controls;
using System.CodeDom.Compiler;
using System.Windows.Markup;

namespace Editor.Application.Operate.ActionPanel.Template
{
    public partial class SeniorIosDetailAction : UserControl
    {
        public SeniorIosDetailAction()
        {
            // Named child elements stay null until this call creates and assigns them.
            InitializeComponent();
        }
    }
}
