using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Pro.ExControls.Controls;

namespace Pro.ExControls.UserControls.Filter
{
    /// <summary>
    /// 表头过滤器: the popup under a grid column header. Text and date filters ask for a sign
    /// from FilterSignSource and one or two values; enum filters offer FilterItemSource to tick.
    /// "确定" hands the choice to Sure_Delegate.
    /// </summary>
    public class PopupFilter
    {
        private readonly ExPopup mPopup = new ExPopup { StaysOpen = false, Placement = PlacementMode.Bottom };
        private string mColumn;
        private string mHeaderName;
        private FilterEnum mType;

        /// <summary>
        /// 确定的回调
        /// </summary>
        public FilterDelegate Sure_Delegate;

        /// <summary>
        /// 可选的比较符号 (text and date filters)
        /// </summary>
        public List<FilterSign> FilterSignSource { get; set; } = new List<FilterSign>();

        /// <summary>
        /// 可选的值 (enum filters)
        /// </summary>
        public List<FilterItem> FilterItemSource { get; set; } = new List<FilterItem>();

        /// <summary>
        /// 弹出过滤器
        /// </summary>
        /// <param name="aColumn">过滤的列 (the key handed back)</param>
        /// <param name="aHeaderName">表头文字</param>
        /// <param name="aTarget">弹出位置 (the header's filter button)</param>
        /// <param name="aType">过滤类型</param>
        /// <param name="aDecimals">kept for the callers; this popup takes the text as typed</param>
        /// <param name="aIsDefaultColumn">kept for the callers</param>
        /// <param name="aDefaultValue">初始值 (null: empty)</param>
        /// <param name="aDataType">kept for the callers</param>
        public void Popup(string aColumn, string aHeaderName, FrameworkElement aTarget, FilterEnum aType, int aDecimals, bool aIsDefaultColumn, object aDefaultValue, EDataType aDataType)
        {
            mColumn = aColumn;
            mHeaderName = aHeaderName;
            mType = aType;

            StackPanel panel = new StackPanel { Margin = new Thickness(8), MinWidth = 200 };
            ComboBox signBox = null;
            TextBox firstBox = null;
            TextBox secondBox = null;
            List<CheckBox> checks = new List<CheckBox>();
            if (aType == FilterEnum.EnumFilter)
            {
                foreach (FilterItem item in FilterItemSource ?? new List<FilterItem>())
                {
                    CheckBox check = new CheckBox { Content = item.ToString(), Tag = item, IsChecked = item.IsChecked };
                    checks.Add(check);
                    panel.Children.Add(check);
                }
            }
            else
            {
                signBox = new ComboBox { ItemsSource = (FilterSignSource ?? new List<FilterSign>()).Select(s => new FilterItem(s.GetAttachBinderData(), s)).ToList() };
                signBox.SelectedIndex = 0;
                firstBox = new TextBox { Text = aDefaultValue == null ? "" : aDefaultValue.ToString(), Margin = new Thickness(0, 4, 0, 0) };
                secondBox = new TextBox { Margin = new Thickness(0, 4, 0, 0) };
                panel.Children.Add(signBox);
                panel.Children.Add(firstBox);
                panel.Children.Add(secondBox);
            }
            Button sure = new Button { Content = "确定", Margin = new Thickness(0, 8, 0, 0) };
            sure.Click += (s, e) =>
            {
                mPopup.IsOpen = false;
                FilterSign sign;
                List<FilterItem> values = new List<FilterItem>();
                if (aType == FilterEnum.EnumFilter)
                {
                    sign = FilterSign.Contain;
                    values.AddRange(checks.Where(c => c.IsChecked == true).Select(c => (FilterItem)c.Tag));
                }
                else
                {
                    FilterItem chosen = signBox.SelectedItem as FilterItem;
                    sign = chosen == null ? FilterSign.None : (FilterSign)chosen.Value;
                    foreach (TextBox box in new[] { firstBox, secondBox })
                    {
                        if (!string.IsNullOrEmpty(box.Text))
                        {
                            values.Add(new FilterItem(box.Text, box.Text));
                        }
                    }
                }
                FilterDelegate handler = Sure_Delegate;
                if (handler != null)
                {
                    handler(mColumn, sign, values, mType, mHeaderName);
                }
            };
            panel.Children.Add(sure);
            mPopup.Child = new Border { Child = panel, Background = System.Windows.SystemColors.WindowBrush, BorderBrush = System.Windows.SystemColors.ActiveBorderBrush, BorderThickness = new Thickness(1) };
            mPopup.PlacementTarget = aTarget;
            mPopup.IsOpen = true;
        }
    }
}
