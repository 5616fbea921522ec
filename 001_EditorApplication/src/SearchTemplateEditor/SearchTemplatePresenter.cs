/*
 * Drives a search-template editor view: it keeps the per-data-type template list, shows the
 * selected template's conditions as rows, and writes row edits back into that template. The
 * constructor stores the data type and view, hooks list selection, the add-template button, the
 * view's add/delete/clear callbacks and focus loss on the row panel, then loads the templates.
 * Templates are read into an ObservableCollection bound to the list view, and selecting one
 * rebuilds the rows from its SearchsItems. Edits go back into the selected template when focus
 * leaves the rows or a new template is added. Rows are capped at 10 and templates at 20,
 * add/delete button visibility follows the row count, and removing a template persists the
 * remaining list through AdvancedFilterFactory.
 */
using AppLogging;
using Editor.Application.Search;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.Filter;
using Editor.Domain.CommEnum;
using Pro.Common;
using Pro.ExControls.Windows;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace SearchTemplateEditor
{
    /// <summary>
    /// Holds the view, the data type, the bound template collection and the last snapshot of row
    /// conditions; every handler reads the view's controls directly, so the view must be set before
    /// any handler runs.
    /// </summary>
    internal class SearchTemplatePresenter
    {
        #region 构造函数

        /// <summary>
        ///     高级筛选窗体
        /// </summary>
        /// <param name="MySearchTemplate">高级筛选模板</param>
        /// <param name="DataValueType">筛选条件数据类型</param>
        public SearchTemplatePresenter(MySearchTemplate MySearchTemplate, EDataType DataValueType)
        {
            try
            {
                // The data type is set first because loadTemplate reads it and every row control
                // is built with it.
                SetDataType(DataValueType);
                SearchTemplateView = MySearchTemplate;
                // The handlers are subscribed before loadTemplate so that setting SelectedIndex
                // there raises SelectionChanged and the first template's rows are built.
                SearchTemplateView.Tempalte_ListView.SelectionChanged += templateName_listView_SelectionChanged_1;
                SearchTemplateView.AddTemplateView.Click += AddTemplateView_Click;
                // The view calls back through these delegates, so the add, delete and clear
                // buttons in the view act on this presenter's state.
                SearchTemplateView.Button_Add_C = AddSearchControl;
                SearchTemplateView.ClerTemplate = ClerTemp;
                SearchTemplateView.Button_Delete_C = RemoveSearchItem;
                // LostFocus bubbles up from the row controls, so focus leaving any field inside a
                // row saves the rows into the selected template.
                SearchTemplateView.StackPanel_Items.LostFocus += StackPanel_Items_LostFocus;

                loadTemplate();
            }
            catch (Exception ex)
            {
                // A failure here is only logged, so the presenter can be left with only part of
                // its wiring done.
                LoggerHost.Log.Print.Error(ex);
            }
        }

        #endregion 构造函数

        #region 事件

        /// <summary>
        ///     加载模板
        /// </summary>
        private void loadTemplate()
        {
            try
            {
                // LoadTemplateList always returns a new collection, empty when storage has nothing
                // for this data type.
                adSearchs = LoadTemplateList(DataValueType);

                // With no stored templates, a default entry with an empty Uuid is inserted so the
                // list always has one item to select; it is not written to storage here.
                if (adSearchs == null || adSearchs.Count == 0)
                {
                    MAdSearch adSearch = new MAdSearch();
                    adSearch.Name = MySearchTemplate.Name_Template_Default;
                    adSearch.SearchsItems = new List<MSearchItem>();
                    adSearch.Uuid = "";
                    adSearchs.Insert(0, adSearch);
                }
                // Binding to the ObservableCollection lets later Insert and Remove calls show in
                // the list without rebinding.
                SearchTemplateView.Tempalte_ListView.ItemsSource = adSearchs;
                SearchTemplateView.Tempalte_ListView.DisplayMemberPath = "Name";
                SearchTemplateView.Tempalte_ListView.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }

        /// <summary>
        ///     选中模板，修改筛选条件以展开到界面
        /// </summary>
        private void templateName_listView_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // SelectedItem can be null, for example after the selected template is removed;
                // the rows on screen are then left as they are.
                MAdSearch adSearch = SearchTemplateView.Tempalte_ListView.SelectedItem as MAdSearch;
                if (adSearch != null)
                {
                    ShowTemplate(adSearch);
                    SearchTemplateView.TextBox_TemplateName.Text = adSearch.Name;
                }
                // A lone row hides its delete button so the last condition row cannot be removed.
                if (SearchTemplateView.StackPanel_Items.Children.Count == 1)
                {
                    ((MySearchContorlItem)SearchTemplateView.StackPanel_Items.Children[0]).Button_Delete.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("模板变化,重载绑定界面失败", ex);
            }
        }

        /// <summary>
        ///     聚焦模板名称输入框
        /// </summary>
        public void FocusTemplateName()
        {
            SearchTemplateView.TextBox_TemplateName.Focus();
            // Puts the caret after the last character without selecting any text.
            SearchTemplateView.TextBox_TemplateName.Select(SearchTemplateView.TextBox_TemplateName.Text.Length, 0);
        }

        /// <summary>
        ///     新建模板
        /// </summary>
        private void AddTemplateView_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The list view items mirror adSearchs, including the default placeholder, so the
                // placeholder counts toward the limit of 20.
                if (SearchTemplateView.Tempalte_ListView.Items.Count >= 20)
                {
                    MessageDialog.Show("最多添加20个条件模板", "提示");
                    return;
                }

                MAdSearch adSearch = new MAdSearch();
                int maxIndex = -1;
                // Finds the highest number after the marker text in existing names. Example:
                // "新筛选条件" gives an empty suffix that fails to parse and counts as 0, and "新筛选条件3"
                // gives 3, so maxIndex is 3 and the new name is "新筛选条件4". Text before the marker
                // is ignored, and a suffix that is not a number counts as 0.
                foreach (MAdSearch item in adSearchs)
                {
                    int sartIndex = item.Name.IndexOf("新筛选条件");

                    if (sartIndex != -1)
                    {
                        string numStr = item.Name.Substring(sartIndex + "新筛选条件".Length, item.Name.Length - (sartIndex + "新筛选条件".Length));

                        int num = 0;
                        if (!int.TryParse(numStr, out num)) { num = 0; }

                        if (num > maxIndex)
                        {
                            maxIndex = num;
                        }
                    }
                }

                string templateName = "新筛选条件";

                // With no name containing the marker, the plain name is used; with only the plain
                // name present, maxIndex is 0 and the new name ends in 1.
                if (maxIndex == -1)
                {
                    templateName = "新筛选条件";
                }
                else
                {
                    templateName = "新筛选条件" + (maxIndex + 1).ToString();
                }

                adSearch.Name = templateName;
                adSearch.SearchsItems = new List<MSearchItem>();
                adSearch.Uuid = MyTools.NewGuid();
                this.adSearchs.Insert(this.adSearchs.Count, adSearch);
                // This runs while the old template is still selected, so the rows on screen are
                // stored into it before selection moves to the new template.
                SaveSelectedTemplate();
                // Selecting the new template raises SelectionChanged, which clears the rows and
                // shows one blank row for its empty condition list.
                SearchTemplateView.Tempalte_ListView.SelectedItem = this.adSearchs[this.adSearchs.Count - 1];
                FocusTemplateName();
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("新增模板失败", ex);
            }
        }

        /// <summary>
        ///     添加控件,强制刷新
        /// </summary>
        /// <param name="value"></param>
        private void AddMyUserControl(MSearchItem value)
        {
            try
            {
                // Calls RefreshControl(false) on every existing row, the same call OnEditItemClick
                // makes for rows that are not being edited.
                foreach (object item in SearchTemplateView.StackPanel_Items.Children)
                {
                    if (item.GetType() == typeof(MySearchContorlItem))
                    {
                        (item as MySearchContorlItem).RefreshControl(false);
                    }
                }

                // When 10 rows already exist the value is dropped, so a template with more than 10
                // conditions shows only its first 10.
                if (SearchTemplateView.StackPanel_Items.Children.Count < 10)
                {
                    MySearchContorlItem filterItem = new MySearchContorlItem(DataValueType);
                    filterItem.AddItemClick = AddSearchControl;
                    filterItem.RemoveItemClick = RemoveSearchItem;
                    filterItem.EditorItemClick = OnEditItemClick;
                    // MyIndex is the row's 1-based position, the panel count before the row is
                    // added plus one.
                    filterItem.MyIndex = SearchTemplateView.StackPanel_Items.Children.Count + 1;
                    // Unlike AddSearchControl, the new row is filled from a stored condition;
                    // delete button visibility is not changed here.
                    filterItem.SetSearchContorlItem(value);
                    SearchTemplateView.StackPanel_Items.Children.Add(filterItem);
                }

                // At the cap every row hides its add button, so no further row can be requested.
                if (SearchTemplateView.StackPanel_Items.Children.Count >= 10)
                {
                    foreach (object item in SearchTemplateView.StackPanel_Items.Children)
                    {
                        if (item.GetType() == typeof(MySearchContorlItem))
                        {
                            (item as MySearchContorlItem).Button_Add.Visibility = System.Windows.Visibility.Hidden;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("强制新增条件控件失败", ex);
            }
        }

        /// <summary>
        ///     添加控件
        /// </summary>
        public void AddSearchControl()
        {
            try
            {
                foreach (object item in SearchTemplateView.StackPanel_Items.Children)
                {
                    if (item.GetType() == typeof(MySearchContorlItem))
                    {
                        (item as MySearchContorlItem).RefreshControl(false);
                    }
                }

                // A blank row is added only below the cap of 10; at the cap the call only
                // refreshes the existing rows and button visibility.
                if (SearchTemplateView.StackPanel_Items.Children.Count < 10)
                {
                    MySearchContorlItem filterItem = new MySearchContorlItem(DataValueType);
                    filterItem.AddItemClick = AddSearchControl;
                    filterItem.RemoveItemClick = RemoveSearchItem;
                    filterItem.EditorItemClick = OnEditItemClick;
                    filterItem.MyIndex = SearchTemplateView.StackPanel_Items.Children.Count + 1;

                    SearchTemplateView.StackPanel_Items.Children.Add(filterItem);
                }

                // With two or more rows, every row can be deleted again.
                if (SearchTemplateView.StackPanel_Items.Children.Count > 1)
                {
                    foreach (object item in SearchTemplateView.StackPanel_Items.Children)
                    {
                        if (item.GetType() == typeof(MySearchContorlItem))
                        {
                            (item as MySearchContorlItem).Button_Delete.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                }

                if (SearchTemplateView.StackPanel_Items.Children.Count >= 10)
                {
                    foreach (object item in SearchTemplateView.StackPanel_Items.Children)
                    {
                        if (item.GetType() == typeof(MySearchContorlItem))
                        {
                            (item as MySearchContorlItem).Button_Add.Visibility = System.Windows.Visibility.Hidden;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("新增条件控件失败", ex);
            }
        }

        /// <summary>
        ///     删除控件
        /// </summary>
        /// <param name="item"></param>
        public void RemoveSearchItem(MySearchContorlItem item)
        {
            try
            {
                // Removing a control that is not in the panel leaves the panel unchanged, and the
                // steps below still run.
                SearchTemplateView.StackPanel_Items.Children.Remove(item);

                // When one or no row is left, the delete button is hidden so the panel never
                // becomes empty through the user.
                if (SearchTemplateView.StackPanel_Items.Children.Count <= 1)
                {
                    foreach (object item1 in SearchTemplateView.StackPanel_Items.Children)
                    {
                        if (item1.GetType() == typeof(MySearchContorlItem))
                        {
                            (item1 as MySearchContorlItem).Button_Delete.Visibility = System.Windows.Visibility.Hidden;
                        }
                    }
                }

                // Renumbers the rows from 1 so positions stay contiguous: removing row 2 of rows
                // 1, 2, 3 leaves rows numbered 1 and 2.
                int num = 1;
                foreach (object item1 in SearchTemplateView.StackPanel_Items.Children)
                {
                    if (item1.GetType() == typeof(MySearchContorlItem))
                    {
                        (item1 as MySearchContorlItem).MyIndex = num++;
                    }
                }

                // Once below the cap, the add buttons hidden at 10 rows are shown again.
                if (SearchTemplateView.StackPanel_Items.Children.Count < 10)
                {
                    foreach (object item1 in SearchTemplateView.StackPanel_Items.Children)
                    {
                        if (item1.GetType() == typeof(MySearchContorlItem))
                        {
                            (item1 as MySearchContorlItem).Button_Add.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                }

                // filterOKs is created on first use, and its contents are replaced by the rows now
                // on screen.
                if (filterOKs == null)
                {
                    filterOKs = new List<MSearchItem>();
                }
                filterOKs.Clear();
                filterOKs.AddRange(CollectSearchItems());
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }

        /// <summary>
        ///     将模板的筛选条件展开到界面
        /// </summary>
        public void ShowTemplate(MAdSearch adtemplate)
        {
            try
            {
                List<MSearchItem> filters = adtemplate.SearchsItems;
                // Rows from the previous template are removed before the new ones are built.
                SearchTemplateView.StackPanel_Items.Children.Clear();

                // A template with no conditions still gets one blank row to edit.
                if (filters == null || filters.Count == 0)
                {
                    AddSearchControl();
                }
                else
                {
                    foreach (MSearchItem filter in filters)
                    {
                        AddMyUserControl(filter);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }

        /// <summary>
        ///     将界面上的筛选条件保存到当前选中的模板
        /// </summary>
        public void SaveSelectedTemplate()
        {
            try
            {
                // Only the in-memory template is updated; nothing is written to storage here.
                MAdSearch refreshTemplate = SearchTemplateView.Tempalte_ListView.SelectedItem as MAdSearch;
                if (refreshTemplate != null)
                {
                    // The template gets a new list built from the rows, replacing its previous
                    // condition list.
                    refreshTemplate.SearchsItems = CollectSearchItems();
                }
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }

        /// <summary>
        ///     移除模板
        /// </summary>
        private void ClerTemp(object obj)
        {
            try
            {
                // The clicked button's Tag carries the template it belongs to; without one,
                // nothing is removed.
                MAdSearch temptemplate = (obj as Button).Tag as MAdSearch;

                if (temptemplate == null) { return; }

                // Removing from the bound ObservableCollection drops the entry from the list view
                // as well.
                adSearchs.Remove(temptemplate);

                // The whole remaining list is written, so in-memory condition edits of the other
                // templates are stored too.
                AdvancedFilterFactory.WriteSearchTemplate(adSearchs.ToList(), DataValueType);
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("移除模板失败", ex);
            }
        }

        /// <summary>
        ///     返回当前窗口所有控件(扣除+ -)所有筛选条件
        /// </summary>
        /// <returns></returns>
        public List<MSearchItem> CollectSearchItems()
        {
            List<MSearchItem> controlItems = new List<MSearchItem>();
            foreach (object control in SearchTemplateView.StackPanel_Items.Children)
            {
                // Only controls of exactly this type are read, and rows whose model is null are
                // skipped, so the result can be shorter than the row count.
                if (control.GetType() == typeof(MySearchContorlItem))
                {
                    MySearchContorlItem item = control as MySearchContorlItem;
                    if (item.MySearchModel != null)
                    {
                        controlItems.Add(item.MySearchModel);
                    }
                }
            }
            return controlItems;
        }

        /// <summary>
        ///     获取当前模板
        /// </summary>
        /// <returns></returns>
        public MAdSearch FindSelectedTemplate()
        {
            // Returns null when nothing is selected.
            return SearchTemplateView.Tempalte_ListView.SelectedItem as MAdSearch;
        }

        /// <summary>
        ///     获取所有模板
        /// </summary>
        /// <returns></returns>
        public ItemCollection GetTemplateItems()
        {
            // Returns the list view's own item collection.
            return SearchTemplateView.Tempalte_ListView.Items;
        }

        /// <summary>
        ///     获取当前选中的模板
        /// </summary>
        public MAdSearch GetSelectedTemplate()
        {
            return SearchTemplateView.Tempalte_ListView.SelectedItem as MAdSearch;
        }

        /// <summary>
        ///     编辑条件
        ///     只可以有一个在编辑
        /// </summary>
        /// <param name="item"></param>
        public void OnEditItemClick(MySearchContorlItem item)
        {
            try
            {
                // The clicked row is put into the editing state first; every other row, compared
                // by reference, is then set to the non-editing state.
                item.RefreshControl(true);

                foreach (object control in SearchTemplateView.StackPanel_Items.Children)
                {
                    if (control.GetType() == typeof(MySearchContorlItem))
                    {
                        MySearchContorlItem filterItem = control as MySearchContorlItem;

                        if (filterItem != item)
                        {
                            filterItem.RefreshControl(false);
                        }
                    }
                }

                // filterOKs is refreshed with the conditions of all rows after the editing state
                // changes.
                if (filterOKs == null)
                {
                    filterOKs = new List<MSearchItem>();
                }

                filterOKs.Clear();
                filterOKs.AddRange(CollectSearchItems());
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }

        #endregion 事件

        #region Func

        /// <summary>
        ///     读取模板
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<MAdSearch> LoadTemplateList(EDataType DataValueType)
        {
            // A null result from storage gives an empty collection, so this method never returns
            // null.
            List<MAdSearch> searchTemplates = AdvancedFilterFactory.ReadSearchTemplate(DataValueType);
            ObservableCollection<MAdSearch> observableAdSearchs = new ObservableCollection<MAdSearch>();

            if (searchTemplates != null)
            {
                foreach (MAdSearch item in searchTemplates)
                {
                    observableAdSearchs.Add(item);
                }
            }
            return observableAdSearchs;
        }

        /// <summary>
        ///     从指定元素向上查找指定类型的可视父元素
        /// </summary>
        public static T FindVisualAncestor<T>(UIElement element) where T : UIElement
        {
            // The walk starts at the element itself and stops at the first parent that is null or
            // not a UIElement.
            for (UIElement current = element; current != null; current = VisualTreeHelper.GetParent(current) as UIElement)
            {
                T match = current as T;
                if (match != null)
                {
                    return match;
                }
            }
            // Returns null when no element on the path matches.
            return default(T);
        }

        /// <summary>
        ///     从鼠标所在元素向上查找指定类型的可视父元素
        /// </summary>
        public static T FindMouseOverAncestor<T>() where T : UIElement
        {
            // When the mouse is over nothing, or over something that is not a UIElement, the start
            // is null and the result is null.
            return FindVisualAncestor<T>(Mouse.DirectlyOver as UIElement);
        }

        #endregion Func

        #region 私有字段

        /// <summary>
        /// Set once in the constructor; used to read and write storage and to build each row
        /// control.
        /// </summary>
        private EDataType DataValueType;
        /// <summary>
        /// Snapshot of row conditions, created lazily by OnEditItemClick and RemoveSearchItem; null
        /// until one of them runs.
        /// </summary>
        private List<MSearchItem> filterOKs;
        /// <summary>
        /// The collection bound to the template list view; the add, remove and save paths all
        /// change this same instance.
        /// </summary>
        private ObservableCollection<MAdSearch> adSearchs;

        #endregion 私有字段

        #region 属性

        /// <summary>
        /// The view being driven; every handler reads its controls directly.
        /// </summary>
        public MySearchTemplate SearchTemplateView;

        public EDataType GetDataType()
        {
            return DataValueType;
        }

        public void SetDataType(EDataType value)
        {
            DataValueType = value;
        }

        public ObservableCollection<MAdSearch> GetTemplates()
        {
            return adSearchs;
        }

        public void SetTemplates(ObservableCollection<MAdSearch> value)
        {
            // Replaces the field only; the list view stays bound to the collection given to
            // ItemsSource in loadTemplate.
            adSearchs = value;
        }

        public List<MSearchItem> GetSearchItems()
        {
            return filterOKs;
        }

        public void SetSearchItems(List<MSearchItem> value)
        {
            // Replaces the snapshot; the next edit or delete clears and refills whatever list is
            // stored here.
            filterOKs = value;
        }

        #endregion 属性

        private void StackPanel_Items_LostFocus(object sender, RoutedEventArgs e)
        {
            // Saving on each focus loss keeps the selected template's conditions in step with the
            // rows on screen.
            SaveSelectedTemplate();
        }
    }
}
