using Editor.Application.CustomControls.CustomControlSubChain;
using Editor.BLL.Operate;
using Editor.Domain.Dtos.Record;
using Editor.Domain.Enum;
using Editor.Domain.Enum.Operate;
using Editor.Domain.Log;
using Editor.Domain.Model;
using Editor.Domain.Operate;
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.EditPanel.Template
{
    /// <summary>
    /// SeniorSubChainEdit.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorSubChainEdit : UserControl
    {
        public SeniorSubChainEdit()
        {
            InitializeComponent();
        }
    }
}
