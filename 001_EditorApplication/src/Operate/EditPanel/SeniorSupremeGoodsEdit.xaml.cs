/*
 * Backs a WPF user control whose code-behind only builds the layout declared in its XAML markup
 * and adds no behaviour of its own.
 */
using Editor.Domain.Common;
using Editor.DalInterface;
using Privonex.MainSDK.V2;
using Pro.Common;
using Pro.ExControls.UserControls;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.EditPanel
{
    [SuppressMessage("Style", "IDE0060:删除未使用的参数", Justification = "<挂起>")]
    [SuppressMessage("Design", "CA1031:不捕获一般异常类型", Justification = "<挂起>")]
    public partial class SeniorSupremeGoodsEdit : UserControl
    {
        public SeniorSupremeGoodsEdit()
        {
            // Builds the elements declared in the XAML and assigns their named fields, so any code
            // touching those elements must run after this call.
            InitializeComponent();
        }
    }
}
