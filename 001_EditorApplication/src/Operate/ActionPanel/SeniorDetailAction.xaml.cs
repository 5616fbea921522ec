using Editor.Application.CustomControls.JwButton;
using Editor.Application.CustomWindow;
using Editor.BLL;
using Editor.Domain;
using Editor.Domain.Enum;
using Editor.Domain.Tools;
using Prilarix.Control.WPF.Controls.JwButton;
using Newtonsoft.Json;
using Pro.Common.EntityExtension;
using Pro.Common.Tools;
using ProEditor.Application.CustomWindow;
using System.Windows;
using System.Windows.Controls;
using static Editor.Application.LogUtil;

namespace Editor.Application.Operate.ActionPanel
{
    /// <summary>
    /// SeniorDetailAction.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorDetailAction : UserControl
    {
        /// <summary>
        /// Buttons are declared in the XAML but no click handlers are attached here, so the control
        /// only lays them out inside the ListBoxButton.
        /// </summary>
        public SeniorDetailAction()
        {
            // Builds the named buttons from the XAML; their fields are null until this call runs.
            InitializeComponent();
        }
    }
}
