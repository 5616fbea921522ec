using Editor.Application.Operate.Controls;
using Editor.Application.Operate.Controls.CustomControls.ImageSelect;
using Editor.Application.Operate.Controls.CustomControls.TxtSelect;
using Editor.Application.Operate.EditContent;
using Editor.Application.Operate.EditPanel.CommonControlHelper;
using Editor.BLL.Common.Helper;
using Editor.Domain.EditContent.ParamBase;
using Editor.Domain.EditContent.ParamBase.BaseAttribute;
using Editor.Domain.EditContent.ParamBase.RedirectFunctionBase;
using Editor.Domain.EditContent.Template.SeniorArticleDetail;
using Editor.Domain.EditContent.Template.SeniorArticleDetail.SeniorArticleDetailAttribute;
using Editor.Domain.EditContent.Template.SeniorArticleDetail.SeniorArticleDetailFunction;
using Editor.Domain.ExistContent.EditContent2.Template.SeniorArticleDetail;
using Pro.Common.RegexHelper;
using Pro.ExControls.Function.WindowFunction;
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.EditPanel.Template
{
    /// <summary>
    /// SeniorArticleDetailEdit.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorArticleDetailEdit : UserControl
    {
        public SeniorArticleDetailEdit()
        {
            InitializeComponent();
        }
    }
}
