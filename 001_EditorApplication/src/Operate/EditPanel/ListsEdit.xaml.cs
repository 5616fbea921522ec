/*
 * Code-behind for a WPF user control whose markup defines its content; the class adds no logic
 * beyond building that markup when constructed.
 */
using Editor.BLL;
using Editor.Domain;
using Pro.Common;
using Pro.ExControls.UserControls;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Editor.Application.CustomControls.JwPicTextBlock;
using Editor.Application.CustomControls.JwTextBox;
/****************************************************
 * 系队名称：Editor.Application.Operate.EditPanel
 * 说明：  列表标签的编辑页面
 * Create Date：2017-06-17
 * Descripton:
 * 通过UserControl编辑列表
 * 
*****************************************************/
namespace Editor.Application.Operate.EditPanel
{
    /// <summary>
    /// ListsEdit.xaml 的交互逻辑
    /// </summary>
    public partial class ListsEdit : UserControl
    {
        /// <summary>
        /// Takes no arguments and sets no state, so every instance starts from the XAML defaults.
        /// </summary>
        public ListsEdit()
        {
            // Must run first: it loads the XAML, and until it does the named elements declared
            // there are null.
            InitializeComponent();
        }
    }
}
