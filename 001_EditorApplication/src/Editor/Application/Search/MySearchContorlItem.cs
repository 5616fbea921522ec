using System;
using System.Windows;
using System.Windows.Controls;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.Filter;

namespace Editor.Application.Search
{
    /// <summary>
    /// 高级筛选条件行: the row's number, its condition and the edit, add and delete buttons, which
    /// hand the row to the presenter's callbacks.
    /// </summary>
    public class MySearchContorlItem : UserControl
    {
        private readonly TextBlock mIndex = new TextBlock { Margin = new Thickness(4) };
        private readonly TextBlock mText = new TextBlock { Margin = new Thickness(4) };
        private readonly Button mEdit = new Button { Content = "编辑" };
        private int mMyIndex;

        public readonly Button Button_Add = new Button { Content = "+" };

        public readonly Button Button_Delete = new Button { Content = "-" };

        public Action AddItemClick;

        public Action<MySearchContorlItem> RemoveItemClick;

        public Action<MySearchContorlItem> EditorItemClick;

        /// <summary>
        /// 筛选条件的数据类型
        /// </summary>
        private readonly EDataType mDataValueType;

        /// <summary>
        /// 条件（未设置时为 null）
        /// </summary>
        public MSearchItem MySearchModel { get; private set; }

        public MySearchContorlItem(EDataType aDataValueType)
        {
            mDataValueType = aDataValueType;
            mEdit.Click += (s, e) => { EditorItemClick?.Invoke(this); };
            Button_Add.Click += (s, e) => { AddItemClick?.Invoke(); };
            Button_Delete.Click += (s, e) => { RemoveItemClick?.Invoke(this); };
            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(mIndex);
            panel.Children.Add(mText);
            panel.Children.Add(mEdit);
            panel.Children.Add(Button_Add);
            panel.Children.Add(Button_Delete);
            Content = panel;
        }

        /// <summary>
        /// 序号（从 1 起）
        /// </summary>
        public int MyIndex
        {
            get { return mMyIndex; }
            set { mMyIndex = value; mIndex.Text = value.ToString(); }
        }

        /// <summary>
        /// 显示已有条件
        /// </summary>
        public void SetSearchContorlItem(MSearchItem aItem)
        {
            MySearchModel = aItem;
            mText.Text = aItem == null ? "" : aItem.ColumnName + " " + aItem.Sign + " " + string.Join(",", aItem.TextList ?? aItem.ValueList ?? new System.Collections.Generic.List<string>());
        }

        /// <summary>
        /// 编辑中的行突出显示，其余行恢复
        /// </summary>
        public void RefreshControl(bool aIsEditing)
        {
            mText.FontWeight = aIsEditing ? FontWeights.Bold : FontWeights.Normal;
        }
    }
}
