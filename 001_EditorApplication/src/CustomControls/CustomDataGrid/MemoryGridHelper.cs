using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Editor.Application.CustomControls.CustomDataGrid
{
    /// <summary>
    /// 内存表格: a grid over a list held in memory. The grid shows the page of rows the scroll
    /// bar points at; the selection is kept on the items, so it survives paging. The owner is told
    /// when the selection count changes and when an item is selected or unselected.
    /// </summary>
    public class MemoryGridHelper<T> where T : class
    {
        private const int PageSize = 50;

        private readonly System.Windows.FrameworkElement mOwner;
        private readonly DataGrid mGrid;
        private readonly ScrollBar mScrollBar;
        private readonly ObservableCollection<T> mRows = new ObservableCollection<T>();
        private readonly HashSet<T> mSelected = new HashSet<T>();
        private List<T> mDatas = new List<T>();
        private bool mUpdating;

        /// <summary>
        /// 清空时通知 (the owner drops what it keeps about the rows)
        /// </summary>
        public Action GridClearMateInfo;

        /// <summary>
        /// 拷贝行数据 (row shown, row loaded); the rows shown are the list's own items, so
        /// paging replaces them rather than copying into them.
        /// </summary>
        public Action<object, object> GridCopyItem;

        /// <summary>
        /// 选中数变化 (selected, total)
        /// </summary>
        public Action<int, int> GridSelectCountChanged;

        /// <summary>
        /// 设置行的选中状态 (item, selected)
        /// </summary>
        public Action<object, bool> GridSetSelectValue;

        /// <summary>
        /// 表头排序 (column, direction)
        /// </summary>
        public Action<string, ListSortDirection?> GridSortBindingDataIndex;

        /// <summary>
        /// 行内按钮点击 (button, the number in its Tag)
        /// </summary>
        public Action<Button, long> GridButtonClick;

        public MemoryGridHelper(System.Windows.FrameworkElement aOwner, DataGrid aGrid, ScrollBar aScrollBar)
        {
            mOwner = aOwner;
            mGrid = aGrid;
            mScrollBar = aScrollBar;
        }

        /// <summary>
        /// 初始化: binds the rows and follows sorting, selection, row buttons and the scroll bar.
        /// </summary>
        public void InitControl()
        {
            mGrid.ItemsSource = mRows;
            mGrid.Sorting += Grid_Sorting;
            mGrid.SelectionChanged += Grid_SelectionChanged;
            mGrid.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(Grid_ButtonClick));
            if (mScrollBar != null)
            {
                mScrollBar.Minimum = 0;
                mScrollBar.SmallChange = 1;
                mScrollBar.LargeChange = PageSize;
                mScrollBar.ValueChanged += (s, e) => ToBindingDataUpdate();
            }
        }

        /// <summary>
        /// 载入数据 (shown after ToBindingDataUpdate)
        /// </summary>
        public void ToLoadBindingDataIndex(List<T> aDatas)
        {
            mDatas = aDatas == null ? new List<T>() : aDatas.ToList();
            mSelected.IntersectWith(mDatas);
        }

        /// <summary>
        /// 刷新显示: the page at the scroll bar, with the kept selection.
        /// </summary>
        public void ToBindingDataUpdate()
        {
            Invoke(() =>
            {
                mUpdating = true;
                try
                {
                    if (mScrollBar != null)
                    {
                        mScrollBar.Maximum = Math.Max(0, mDatas.Count - PageSize);
                        mScrollBar.ViewportSize = PageSize;
                    }
                    int offset = mScrollBar == null ? 0 : (int)Math.Max(0, Math.Min(mScrollBar.Value, mScrollBar.Maximum));
                    List<T> page = mDatas.Skip(offset).Take(PageSize).ToList();
                    mRows.Clear();
                    foreach (T row in page)
                    {
                        mRows.Add(row);
                    }
                    mGrid.SelectedItems.Clear();
                    foreach (T row in mRows.Where(r => mSelected.Contains(r)))
                    {
                        mGrid.SelectedItems.Add(row);
                    }
                }
                finally
                {
                    mUpdating = false;
                }
                RaiseSelectCount();
            });
        }

        /// <summary>
        /// 清空数据
        /// </summary>
        public void ToBindingDataClear()
        {
            mDatas = new List<T>();
            mSelected.Clear();
            Invoke(() => { mRows.Clear(); if (mScrollBar != null) { mScrollBar.Maximum = 0; mScrollBar.Value = 0; } });
            if (GridClearMateInfo != null)
            {
                GridClearMateInfo();
            }
            RaiseSelectCount();
        }

        /// <summary>
        /// 移除一行
        /// </summary>
        public void ToRemoveBindingData(T aItem)
        {
            mDatas.Remove(aItem);
            mSelected.Remove(aItem);
            ToBindingDataUpdate();
        }

        /// <summary>
        /// 所有数据
        /// </summary>
        public List<T> ToGetAllDatas()
        {
            return mDatas.ToList();
        }

        /// <summary>
        /// 选中的数据, in list order
        /// </summary>
        public List<T> ToGetSelectedDatas()
        {
            return mDatas.Where(d => mSelected.Contains(d)).ToList();
        }

        /// <summary>
        /// 选中数
        /// </summary>
        public int ToGetSelectCount()
        {
            return mSelected.Count;
        }

        /// <summary>
        /// 选中第几行 (in the whole list)
        /// </summary>
        public void ToSetSelect(int aIndex)
        {
            if (aIndex < 0 || aIndex >= mDatas.Count)
            {
                return;
            }
            T item = mDatas[aIndex];
            if (mSelected.Add(item) && GridSetSelectValue != null)
            {
                GridSetSelectValue(item, true);
            }
        }

        /// <summary>
        /// 清除选中
        /// </summary>
        public void ToClearSelect()
        {
            foreach (T item in mSelected.ToList())
            {
                if (GridSetSelectValue != null)
                {
                    GridSetSelectValue(item, false);
                }
            }
            mSelected.Clear();
            Invoke(() => { mUpdating = true; mGrid.SelectedItems.Clear(); mUpdating = false; });
            RaiseSelectCount();
        }

        private void Grid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (mUpdating)
            {
                return;
            }
            foreach (T item in e.AddedItems.OfType<T>())
            {
                if (mSelected.Add(item) && GridSetSelectValue != null) GridSetSelectValue(item, true);
            }
            foreach (T item in e.RemovedItems.OfType<T>())
            {
                if (mSelected.Remove(item) && GridSetSelectValue != null) GridSetSelectValue(item, false);
            }
            RaiseSelectCount();
        }

        private void Grid_ButtonClick(object sender, RoutedEventArgs e)
        {
            Button button = e.OriginalSource as Button;
            long id;
            if (button != null && GridButtonClick != null && button.Tag != null && long.TryParse(button.Tag.ToString(), out id))
            {
                GridButtonClick(button, id);
            }
        }

        private void Grid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            e.Handled = true;
            ListSortDirection? next = e.Column.SortDirection == ListSortDirection.Ascending
                ? ListSortDirection.Descending
                : ListSortDirection.Ascending;
            foreach (DataGridColumn column in mGrid.Columns)
            {
                column.SortDirection = null;
            }
            e.Column.SortDirection = next;
            if (GridSortBindingDataIndex != null)
            {
                GridSortBindingDataIndex(e.Column.SortMemberPath, next);
            }
        }

        private void RaiseSelectCount()
        {
            if (GridSelectCountChanged != null)
            {
                GridSelectCountChanged(mSelected.Count, mDatas.Count);
            }
        }

        private void Invoke(Action aAction)
        {
            if (mOwner.Dispatcher.CheckAccess())
            {
                aAction();
            }
            else
            {
                mOwner.Dispatcher.Invoke(aAction);
            }
        }
    }
}
