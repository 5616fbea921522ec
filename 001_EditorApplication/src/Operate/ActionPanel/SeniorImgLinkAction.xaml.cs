/*
 * Code-behind for a WPF user control built from its paired XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.ActionPanel
{
	public partial class SeniorImgLinkAction : UserControl
	{
		public SeniorImgLinkAction()
		{
			InitializeComponent();
		}
	}
}
