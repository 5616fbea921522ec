using System;
using System.Windows.Controls;

namespace Editor.Application.Search
{
    /// <summary>
    /// 高级筛选模板: the template list, the template name, the condition rows and the add-template
    /// button. SearchTemplatePresenter fills them and sets the three callbacks.
    /// </summary>
    public class MySearchTemplate : UserControl
    {
        /// <summary>
        /// 默认模板名称（没有保存的模板时）
        /// </summary>
        public static string Name_Template_Default = "默认筛选条件";

        public readonly ListView Tempalte_ListView = new ListView();

        public readonly TextBox TextBox_TemplateName = new TextBox();

        public readonly Button AddTemplateView = new Button { Content = "新增模板" };

        /// <summary>
        /// 条件行（MySearchContorlItem）
        /// </summary>
        public readonly StackPanel StackPanel_Items = new StackPanel();

        /// <summary>
        /// 新增条件
        /// </summary>
        public Action Button_Add_C;

        /// <summary>
        /// 删除模板（参数为 Tag 是该模板的按钮）
        /// </summary>
        public Action<object> ClerTemplate;

        /// <summary>
        /// 删除条件
        /// </summary>
        public Action<MySearchContorlItem> Button_Delete_C;

        public MySearchTemplate()
        {
            Grid grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            StackPanel left = new StackPanel();
            left.Children.Add(AddTemplateView);
            left.Children.Add(Tempalte_ListView);
            StackPanel right = new StackPanel();
            right.Children.Add(TextBox_TemplateName);
            right.Children.Add(StackPanel_Items);
            Grid.SetColumn(right, 1);
            grid.Children.Add(left);
            grid.Children.Add(right);
            Content = grid;
        }
    }
}
