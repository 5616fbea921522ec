/*
 * Code-behind for a XAML-defined WPF control, whose only behavior here is building its visual tree
 * when constructed.
 */
namespace Editor.Application.Operate.ActionPanel
{
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using Editor.Application.CustomControls.JwButton;
    using Editor.BLL;
    using Editor.Domain;
    using Prilarix.Control;
    using Pro.Common;
    using Path = System.IO.Path;

    /// <summary>
    /// SeniorBannerAction.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorBannerAction
    {
        public SeniorBannerAction()
        {
            // Loads the XAML markup; named elements remain null until this call runs.
            InitializeComponent();
        }

    }
}
