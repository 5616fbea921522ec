/*
 * Code-behind of a WPF user control, whose construction only loads the layout declared in its
 * XAML.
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
    /// SeniorSearchEdit.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorSearchEdit : UserControl
    {
        public SeniorSearchEdit()
        {
            // Generated from the XAML, it connects named elements to their fields before any other
            // use.
            InitializeComponent();
        }
    }
}
