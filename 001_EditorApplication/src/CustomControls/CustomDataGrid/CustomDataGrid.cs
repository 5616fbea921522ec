using System.Windows.Controls;

namespace Editor.Application.CustomControls.CustomDataGrid
{
    /// <summary>
    /// 编辑器表格: the DataGrid of the centre panels (columns, commands and menus come from XAML).
    /// </summary>
    public class CustomDataGrid : DataGrid
    {
    }
}
