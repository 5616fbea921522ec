/*
 * Code-behind for a user control whose content and behavior come entirely from its XAML markup.
 */
using Editor.Application.CustomControls.CustomControlService;
using Prilarix.Control;
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.EditPanel
{
    /// <summary>
    /// 高级预订信息编辑对象
    /// </summary>
    public partial class SeniorBookingEdit : UserControl
    {
        public SeniorBookingEdit()
        {
            // Loads the markup-declared content; without this call the control would render empty.
            this.InitializeComponent();
        }
    }
}
