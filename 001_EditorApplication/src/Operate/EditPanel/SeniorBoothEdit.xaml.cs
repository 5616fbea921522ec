/*
 * WPF user control code-behind whose only behavior is loading its XAML layout when it is
 * constructed.
 */
using Editor.BLL;
using Editor.DalInterface;
using Editor.Domain;
using Prilarix.Common;
using log4net;
using Newtonsoft.Json;
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.EditPanel
{
    /// <summary>
    /// Interaction logic for SeniorBoothEdit.xaml
    /// </summary>
    public partial class SeniorBoothEdit : UserControl
    {
        public SeniorBoothEdit()
        {
            // Must run before anything touches the control, because named XAML elements stay null
            // until it completes.
            InitializeComponent();
        }
    }
}
