/*
 * WPF user control whose constructor only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace Editor.Application.Operate.ActionPanel.Template
{
	public partial class SeniorIosMultiSupremacyAction : UserControl
	{
		public SeniorIosMultiSupremacyAction()
		{
			InitializeComponent();
		}
	}
}
