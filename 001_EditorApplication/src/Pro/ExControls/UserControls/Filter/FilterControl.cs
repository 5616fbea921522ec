using System.Windows.Controls;

namespace Pro.ExControls.UserControls.Filter
{
    /// <summary>
    /// 筛选输入框: the search box above a list that filters it as the user types.
    /// </summary>
    public class FilterControl : TextBox
    {
    }
}
