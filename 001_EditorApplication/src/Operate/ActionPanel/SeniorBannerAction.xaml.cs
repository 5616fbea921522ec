namespace Editor.Application.Operate.ActionPanel
{
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using Editor.Application.CustomControls.JwButton;
    using Editor.Application.Operate.Components.AddParams;
    using Editor.Application.Operate.Components.ImportType;
    using Editor.Application.Operate.Components.WordEdit;
    using Editor.Application.Operate.ShowHtml;
    using Editor.Application.WindowHelper;
    using Editor.BLL;
    using Editor.Domain;
    using Prilarix.Common.Helper;
    using Prilarix.Control;
    using Prilarix.Control.DialogHelper;
    using Prilarix.Control.DragListBox;
    using Prilarix.Control.message.Growl.Core;
    using Pro.Common;
    using Pro.Logging;
    using Path = System.IO.Path;

    /// <summary>
    /// SeniorBannerAction.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorBannerAction
    {
        /// <summary>
        /// Code-behind for the advanced banner action panel. Its buttons exist only as named XAML
        /// elements inside the ListBoxButton; no click handlers are attached here.
        /// </summary>
        public SeniorBannerAction()
        {
            // Must run first, because the named buttons stay null until the XAML is loaded.
            InitializeComponent();
        }

    }
}
