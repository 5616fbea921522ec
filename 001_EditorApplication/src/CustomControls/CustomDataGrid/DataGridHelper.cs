using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using AppLogging;
using Editor.Application.CustomControls.JwBusySign;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;

namespace Editor.Application.CustomControls.CustomDataGrid
{
    /// <summary>
    /// 表格数据加载: the grid shows one page of rows at a time. A load first runs the index query
    /// (the filtered, sorted list of row indexes), then reads the rows of the page the scroll
    /// bar points at. Sorting a column hands the column to GridSortBindingDataIndex, which
    /// decides the new sort and reloads.
    /// </summary>
    public class DataGridHelper
    {
        private const int PageSize = 50;

        private readonly UserControl mOwner;
        private readonly DataGrid mGrid;
        private readonly ScrollBar mScrollBar;
        private readonly EditorBusySign mBusySign;
        private readonly ObservableCollection<object> mRows = new ObservableCollection<object>();
        private readonly object mLock = new object();
        private List<long> mIndexes = new List<long>();
        private DBKey mKey;
        private int mLoadVersion;

        /// <summary>
        /// 拷贝行数据 (row shown, row loaded)
        /// </summary>
        public Action<object, object> GridCopyItem;

        /// <summary>
        /// 按索引读取行
        /// </summary>
        public Func<DBKey, List<long>, SqlColumn[], List<object>> GridLoadData;

        /// <summary>
        /// 索引查询的命令
        /// </summary>
        public Func<DBKey, List<SqlWhere>, List<SqlSort>, SqlColumn, DbCommand> GridSelectIndexCommand;

        /// <summary>
        /// 表头排序 (column, direction; null direction: sort cleared)
        /// </summary>
        public Action<string, ListSortDirection?> GridSortBindingDataIndex;

        /// <summary>
        /// 显示的列
        /// </summary>
        public SqlColumn[] ShowColumns;

        /// <summary>
        /// 索引列
        /// </summary>
        public SqlColumn IndexColumn;

        public DataGridHelper(UserControl aOwner, DataGrid aGrid, ScrollBar aScrollBar, EditorBusySign aBusySign = null)
        {
            mOwner = aOwner;
            mGrid = aGrid;
            mScrollBar = aScrollBar;
            mBusySign = aBusySign;
        }

        /// <summary>
        /// 初始化: binds the rows, takes over column sorting and follows the scroll bar.
        /// </summary>
        public void InitControl()
        {
            mGrid.ItemsSource = mRows;
            mGrid.Sorting += Grid_Sorting;
            if (mScrollBar != null)
            {
                mScrollBar.Minimum = 0;
                mScrollBar.Maximum = 0;
                mScrollBar.SmallChange = 1;
                mScrollBar.LargeChange = PageSize;
                mScrollBar.ValueChanged += (s, e) => LoadPage();
            }
        }

        /// <summary>
        /// 加载数据: runs the index query with the filters and sorts, then shows the first page.
        /// May be called from any thread.
        /// </summary>
        public void ToLoadBindingDataIndex(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts)
        {
            int version;
            lock (mLock)
            {
                mKey = aKey;
                version = ++mLoadVersion;
            }
            Invoke(() => { if (mBusySign != null) mBusySign.Begin(); });
            List<long> indexes = new List<long>();
            try
            {
                if (GridSelectIndexCommand != null && aKey != null)
                {
                    using (DbCommand command = GridSelectIndexCommand(aKey, aWheres, aSorts, IndexColumn))
                    {
                        if (command != null)
                        {
                            if (command.Connection != null && command.Connection.State != ConnectionState.Open)
                            {
                                command.Connection.Open();
                            }
                            using (DbDataReader reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    if (!reader.IsDBNull(0))
                                    {
                                        indexes.Add(Convert.ToInt64(reader.GetValue(0)));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("ToLoadBindingDataIndex", ex);
            }
            lock (mLock)
            {
                // A newer load has started meanwhile: its result wins.
                if (version != mLoadVersion)
                {
                    return;
                }
                mIndexes = indexes;
            }
            Invoke(() =>
            {
                if (mScrollBar != null)
                {
                    mScrollBar.Maximum = Math.Max(0, indexes.Count - PageSize);
                    mScrollBar.ViewportSize = PageSize;
                    if (mScrollBar.Value > mScrollBar.Maximum)
                    {
                        mScrollBar.Value = mScrollBar.Maximum;
                    }
                }
                LoadPage();
                if (mBusySign != null) mBusySign.End();
            });
        }

        /// <summary>
        /// 清空数据
        /// </summary>
        public void ToBindingDataClear()
        {
            lock (mLock)
            {
                mIndexes = new List<long>();
                mLoadVersion++;
            }
            Invoke(() =>
            {
                mRows.Clear();
                if (mScrollBar != null)
                {
                    mScrollBar.Maximum = 0;
                    mScrollBar.Value = 0;
                }
            });
        }

        private void LoadPage()
        {
            List<long> page;
            DBKey key;
            lock (mLock)
            {
                int offset = mScrollBar == null ? 0 : (int)Math.Max(0, mScrollBar.Value);
                page = mIndexes.Skip(offset).Take(PageSize).ToList();
                key = mKey;
            }
            List<object> loaded = new List<object>();
            try
            {
                if (page.Count > 0 && GridLoadData != null)
                {
                    loaded = GridLoadData(key, page, ShowColumns) ?? new List<object>();
                }
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("LoadPage", ex);
            }
            // Rows already shown are updated in place where the counts match, so selection and
            // bindings stay on the same objects.
            if (GridCopyItem != null && loaded.Count == mRows.Count)
            {
                for (int i = 0; i < loaded.Count; i++)
                {
                    GridCopyItem(mRows[i], loaded[i]);
                }
                mGrid.Items.Refresh();
                return;
            }
            mRows.Clear();
            foreach (object row in loaded)
            {
                mRows.Add(row);
            }
        }

        private void Grid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            // The grid sorts nothing itself: the query decides the order.
            e.Handled = true;
            ListSortDirection? next = e.Column.SortDirection == ListSortDirection.Ascending
                ? ListSortDirection.Descending
                : ListSortDirection.Ascending;
            foreach (DataGridColumn column in mGrid.Columns)
            {
                column.SortDirection = null;
            }
            e.Column.SortDirection = next;
            Action<string, ListSortDirection?> handler = GridSortBindingDataIndex;
            if (handler != null)
            {
                Task.Run(() => handler(e.Column.SortMemberPath, next));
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
