using Editor.Application.CustomControlService;
using Editor.Application.CustomControls.CustomControlService;
using Editor.Application.Login.LoginViewModel;
using Editor.Application.Manage.MainControl;
using Editor.Application.Operate.ContentPane;
using Editor.Application.Operate.MainControl;
using Editor.Domain.DalFactory;
using Editor.Domain.DomainModel;
using Editor.Domain.DomainModel.VM.Output;
using Editor.Domain.DomainModel.VM.SearchModel;
using Editor.Domain.Utility;
using Prilarix.Common.Utility;
using Prilarix.Control;
using Pro.ExControls.ComboBox;
using Pro.ExControls.LayoutControls.FlatTwoStet;
using Pro.ExControls.Menus.SearchBoxPop;
using Pro.ExControls.TabPageControl;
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
            this.InitializeComponent();
        }
    }
}
