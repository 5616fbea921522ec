/*
 * A WPF user control edits three groups of titled guide links, each group held in its own
 * StackPanel whose last child is that group's add button. Add clicks insert new FengWuGuidesItem
 * rows just above that button, up to ten rows, and delete events remove a row, renumber the rest
 * and show the button again. GetDataModel reads the three titles and their filled-in rows into a
 * list of three fengwuGuidesItem models, adding an https prefix to URLs that lack a scheme.
 * SetControlValue goes the other way, rebuilding each panel's rows from saved data. mKey and
 * mOwner are handed down to every row, so callers should set them before the control loads or rows
 * are added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml.Linq;
using Editor.Domain.Common;
using Privonex.qh360api.Model;
using AppLogging;
using fengwuGuidesItem = Privonex.qh360api.Model.MFenwuInfo.fengwuGuidesItem;
using fengwuLinksItem = Privonex.qh360api.Model.MFenwuInfo.fengwuLinksItem;

namespace Editor.Application.Operate.Add.FengWu.ControlItem
{
    /// <summary>
    /// FengWuGuides.xaml 的交互逻辑
    /// </summary>
    public partial class FengWuGuides : UserControl
    {
        /// <summary>
        /// Passed to every row this control creates or wires up, so each row works against the same
        /// key; replacing it later does not update rows that already exist.
        /// </summary>
        public DBKey mKey = new DBKey();

        /// <summary>
        /// Owning window, handed to every row alongside mKey.
        /// </summary>
        public Window mOwner;

        public FengWuGuides()
        {
            // InitializeComponent must run first because InitControl subscribes to buttons that
            // the XAML creates.
            InitializeComponent();
            InitControl();
        }
        private void InitControl()
        {
            try
            {
                Button_Add1.Click += Button_Add1_Click;
                Button_Add2.Click += Button_Add2_Click;
                Button_Add3.Click += Button_Add3_Click;
                // The Loaded handler copies mKey and mOwner into the nine rows declared in XAML,
                // so values set between construction and loading still reach them.
                this.Loaded += FengWuAppHeads_Loaded;
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 控件关联数据
        /// </summary>
        private void FengWuAppHeads_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Each group has three XAML-declared rows (Item1_*, Item2_*, Item3_*) that receive
                // the shared key and owner here, once the caller has had a chance to set them.
                Item1_Guides1.mKey = mKey;
                Item1_Guides1.mOwner = mOwner;
                Item1_Guides2.mKey = mKey;
                Item1_Guides2.mOwner = mOwner;
                Item1_Guides3.mKey = mKey;
                Item1_Guides3.mOwner = mOwner;

                Item2_Guides1.mKey = mKey;
                Item2_Guides1.mOwner = mOwner;
                Item2_Guides2.mKey = mKey;
                Item2_Guides2.mOwner = mOwner;
                Item2_Guides3.mKey = mKey;
                Item2_Guides3.mOwner = mOwner;

                Item3_Guides1.mKey = mKey;
                Item3_Guides1.mOwner = mOwner;
                Item3_Guides2.mKey = mKey;
                Item3_Guides2.mOwner = mOwner;
                Item3_Guides3.mKey = mKey;
                Item3_Guides3.mOwner = mOwner;

                // The fixed rows get titles numbered 1 to 3 in every group; rows added later
                // continue the numbering from the panel's child count.
                Item1_Guides1.Label_Title.Content = "链接1";
                Item1_Guides2.Label_Title.Content = "链接2";
                Item1_Guides3.Label_Title.Content = "链接3";

                Item2_Guides1.Label_Title.Content = "链接1";
                Item2_Guides2.Label_Title.Content = "链接2";
                Item2_Guides3.Label_Title.Content = "链接3";

                Item3_Guides1.Label_Title.Content = "链接1";
                Item3_Guides2.Label_Title.Content = "链接2";
                Item3_Guides3.Label_Title.Content = "链接3";

            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 添加菜单组1
        /// </summary>
        private void Button_Add1_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // New row for group 1; its delete event goes to the group 1 handler so removal and
                // renumbering stay within this panel.
                FengWuGuidesItem mGuidesItem = new FengWuGuidesItem();
                mGuidesItem.mKey = this.mKey;
                mGuidesItem.mOwner = this.mOwner;
                mGuidesItem.DeleteEvent += MGuidesItem_DeleteEvent1;
                // The count includes the add button, so it equals the current row count plus one,
                // and that is the new row's number: with three rows, the count is 4 and the new
                // row is titled 链接4.
                int tCount = StackPanel_Items1.Children.Count;
                mGuidesItem.Label_Title.Content = "链接" + tCount.ToString();

                // Inserting at count minus one puts the row just before the add button, which
                // keeps the button as the panel's last child.
                StackPanel_Items1.Children.Insert(tCount - 1, mGuidesItem);

                // A count of 10 before the insert means nine rows plus the button; after the
                // insert there are ten rows, so the button is hidden to cap the group at ten.
                if (tCount == 10)
                {
                    Button_Add1.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 添加菜单组2
        /// </summary>
        private void Button_Add2_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FengWuGuidesItem mGuidesItem = new FengWuGuidesItem();
                mGuidesItem.mKey = this.mKey;
                mGuidesItem.mOwner = this.mOwner;
                // Same steps as group 1, wired to the group 2 panel, button and delete handler.
                mGuidesItem.DeleteEvent += MGuidesItem_DeleteEvent2; ;
                int tCount = StackPanel_Items2.Children.Count;
                mGuidesItem.Label_Title.Content = "链接" + tCount.ToString();

                StackPanel_Items2.Children.Insert(tCount - 1, mGuidesItem);

                if (tCount == 10)
                {
                    Button_Add2.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 添加菜单组3
        /// </summary>
        private void Button_Add3_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FengWuGuidesItem mGuidesItem = new FengWuGuidesItem();
                mGuidesItem.mKey = this.mKey;
                mGuidesItem.mOwner = this.mOwner;
                // Same steps as group 1, wired to the group 3 panel, button and delete handler.
                mGuidesItem.DeleteEvent += MGuidesItem_DeleteEvent3; ;
                int tCount = StackPanel_Items3.Children.Count;
                mGuidesItem.Label_Title.Content = "链接" + tCount.ToString();

                StackPanel_Items3.Children.Insert(tCount - 1, mGuidesItem);

                if (tCount == 10)
                {
                    Button_Add3.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 删除菜单组1
        /// </summary>
        private void MGuidesItem_DeleteEvent1(object sender, RoutedEventArgs e)
        {
            try
            {
                // The sender is the row that raised DeleteEvent; the Contains check keeps a row
                // that is not in this panel from being removed from it.
                FengWuGuidesItem item = sender as FengWuGuidesItem;
                if (StackPanel_Items1.Children.Contains(item))
                {
                    StackPanel_Items1.Children.Remove(item);
                }
                // After the removal the count still includes the trailing add button, so the loop
                // stops one short and renumbers only the rows.
                int tCount = StackPanel_Items1.Children.Count;
                for (int tIndex = 0; tIndex < tCount - 1; tIndex++)
                {
                    FengWuGuidesItem temp = StackPanel_Items1.Children[tIndex] as FengWuGuidesItem;
                    // Rows are renumbered from 1 by position: deleting row 2 of five turns the old
                    // rows 3, 4 and 5 into 2, 3 and 4.
                    temp.Label_Title.Content = "链接" + (tIndex + 1).ToString();
                }
                // At most ten children after a removal means at most nine rows, so there is room
                // again and the add button reappears.
                if (tCount <= 10)
                {
                    Button_Add1.Visibility = Visibility.Visible;
                }

            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 删除菜单组2
        /// </summary>
        private void MGuidesItem_DeleteEvent2(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same removal and renumbering as group 1, applied to the group 2 panel and its
                // add button.
                FengWuGuidesItem item = sender as FengWuGuidesItem;
                if (StackPanel_Items2.Children.Contains(item))
                {
                    StackPanel_Items2.Children.Remove(item);
                }
                int tCount = StackPanel_Items2.Children.Count;
                for (int tIndex = 0; tIndex < tCount - 1; tIndex++)
                {
                    FengWuGuidesItem temp = StackPanel_Items2.Children[tIndex] as FengWuGuidesItem;
                    temp.Label_Title.Content = "链接" + (tIndex + 1).ToString();
                }
                if (tCount <= 10)
                {
                    Button_Add2.Visibility = Visibility.Visible;
                }

            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }

        }
        /// <summary>
        /// 删除菜单组3
        /// </summary>
        private void MGuidesItem_DeleteEvent3(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same removal and renumbering as group 1, applied to the group 3 panel and its
                // add button.
                FengWuGuidesItem item = sender as FengWuGuidesItem;
                if (StackPanel_Items3.Children.Contains(item))
                {
                    StackPanel_Items3.Children.Remove(item);
                }
                int tCount = StackPanel_Items3.Children.Count;
                for (int tIndex = 0; tIndex < tCount - 1; tIndex++)
                {
                    FengWuGuidesItem temp = StackPanel_Items3.Children[tIndex] as FengWuGuidesItem;
                    temp.Label_Title.Content = "链接" + (tIndex + 1).ToString();
                }

                if (tCount <= 10)
                {
                    Button_Add3.Visibility = Visibility.Visible;
                }

            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }

        }
        /// <summary>
        /// url添加"https://"
        /// </summary>
        private void ConvertValueUrl(ref string aText)
        {
            try
            {
                // A null or empty value is left as it is, so no scheme is added to an empty URL.
                if (!string.IsNullOrEmpty(aText))
                {
                    if (!aText.StartsWith("https://") && !aText.StartsWith("http://"))
                    {
                        aText = "https://" + aText;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        public List<fengwuGuidesItem> GetDataModel()
        {
            try
            {
                // On success the list always has exactly three entries in group order, even when a
                // title or a group's links are empty, so callers can index groups 0 to 2.
                List<fengwuGuidesItem> mList = new List<fengwuGuidesItem>();

                fengwuGuidesItem mItem1 = new fengwuGuidesItem();
                // Titles are trimmed and saved even when empty.
                mItem1.title = ItemName1.Text.Trim();
                mItem1.links = new List<fengwuLinksItem>();
                // Only FengWuGuidesItem children count; the add button at the end of the panel
                // fails the cast and is skipped.
                foreach (var obj in StackPanel_Items1.Children)
                {
                    FengWuGuidesItem temp = obj as FengWuGuidesItem;
                    if (temp != null)
                    {
                        // A row is saved only when both its text and its URL are non-blank after
                        // trimming; partly filled rows are dropped, so saved positions can differ
                        // from the on-screen numbers.
                        if (!string.IsNullOrEmpty(temp.TextBox_Text.Text.Trim())
                            && !string.IsNullOrEmpty(temp.TextBox_Url.Text.Trim()))
                        {
                            string tUrl = temp.TextBox_Url.Text.Trim();
                            // The URL is trimmed first and then given a scheme if it lacks one, so
                            // leading spaces do not block the http/https prefix check.
                            ConvertValueUrl(ref tUrl);

                            mItem1.links.Add(new fengwuLinksItem()
                            {
                                text = temp.TextBox_Text.Text.Trim(),
                                url = tUrl,
                            });
                        }
                    }
                }
                mList.Add(mItem1);

                // Group 2 is read the same way as group 1.
                fengwuGuidesItem mItem2 = new fengwuGuidesItem();
                mItem2.title = ItemName2.Text.Trim();
                mItem2.links = new List<fengwuLinksItem>();
                foreach (var obj in StackPanel_Items2.Children)
                {
                    FengWuGuidesItem temp = obj as FengWuGuidesItem;
                    if (temp != null)
                    {
                        if (!string.IsNullOrEmpty(temp.TextBox_Text.Text.Trim())
                            && !string.IsNullOrEmpty(temp.TextBox_Url.Text.Trim()))
                        {
                            string tUrl = temp.TextBox_Url.Text.Trim();
                            ConvertValueUrl(ref tUrl);

                            mItem2.links.Add(new fengwuLinksItem()
                            {
                                text = temp.TextBox_Text.Text.Trim(),
                                url = tUrl,
                            });
                        }
                    }
                }
                mList.Add(mItem2);

                // Group 3 is read the same way as group 1.
                fengwuGuidesItem mItem3 = new fengwuGuidesItem();
                mItem3.title = ItemName3.Text.Trim();
                mItem3.links = new List<fengwuLinksItem>();
                foreach (var obj in StackPanel_Items3.Children)
                {
                    FengWuGuidesItem temp = obj as FengWuGuidesItem;
                    if (temp != null)
                    {
                        if (!string.IsNullOrEmpty(temp.TextBox_Text.Text.Trim())
                            && !string.IsNullOrEmpty(temp.TextBox_Url.Text.Trim()))
                        {
                            string tUrl = temp.TextBox_Url.Text.Trim();
                            ConvertValueUrl(ref tUrl);

                            mItem3.links.Add(new fengwuLinksItem()
                            {
                                text = temp.TextBox_Text.Text.Trim(),
                                url = tUrl,
                            });
                        }
                    }
                }
                mList.Add(mItem3);
                return mList;
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
                // Any exception is logged and null is returned instead of a partial list, so
                // callers must handle null.
                return null;
            }
        }

        /// <summary>
        /// 根据数据赋值控件
        /// </summary>
        public void SetControlValue(List<fengwuGuidesItem> aData)
        {
            try
            {
                // Null or empty data leaves every group as it is.
                if (aData == null || aData.Count == 0)
                {
                    return;
                }
                // The list index selects the group: index 0 fills group 1, 1 fills group 2, 2
                // fills group 3, and entries beyond the third are ignored. Groups with no matching
                // entry keep their current rows.
                for (int tIndex = 0; tIndex < aData.Count; tIndex++)
                {
                    fengwuGuidesItem value = aData[tIndex];


                    if (tIndex == 0)
                    {
                        ItemName1.Text = value.title;
                        Button button = null;

                        // The index is never advanced because each match is removed, which shifts
                        // the next child into position 0; the add button is kept aside so it can
                        // be put back at the end.
                        for (int index = 0; index < StackPanel_Items1.Children.Count;)
                        {
                            if ((StackPanel_Items1.Children[index] as FengWuGuidesItem) != null)
                            {
                                StackPanel_Items1.Children.RemoveAt(index);
                            }
                            else if ((StackPanel_Items1.Children[index] as Button) != null)
                            {
                                button = StackPanel_Items1.Children[index] as Button;
                                StackPanel_Items1.Children.RemoveAt(index);

                            }
                        }
                        // Each saved link becomes a new row wired to the same key, owner and group
                        // 1 delete handler that the add button would use.
                        for (int index = 0; index < value.links.Count; index++)
                        {
                            FengWuGuidesItem mGuidesItem = new FengWuGuidesItem();
                            mGuidesItem.mKey = this.mKey;
                            mGuidesItem.mOwner = this.mOwner;
                            mGuidesItem.DeleteEvent += MGuidesItem_DeleteEvent1;
                            mGuidesItem.TextBox_Text.Text = value.links[index].text;
                            mGuidesItem.TextBox_Url.Text = value.links[index].url;
                            // Rows at positions 0 to 2 are marked not deletable and later rows
                            // deletable, so each group keeps three fixed leading rows, matching
                            // the three declared in XAML.
                            if (index > 2)
                            {
                                mGuidesItem.CanDelete = true;
                            }
                            else
                            {
                                mGuidesItem.CanDelete = false;
                            }
                            // Titles run from 链接1 in data order, the same numbering the delete
                            // handler restores.
                            mGuidesItem.Label_Title.Content = "链接" + (index + 1).ToString();
                            StackPanel_Items1.Children.Add(mGuidesItem);
                        }
                        // Checked before the button is put back, so the count is the number of
                        // rows alone; exactly ten saved links hide the add button, the same cap
                        // the add handler enforces.
                        if (StackPanel_Items1.Children.Count == 10)
                        {
                            button.Visibility = Visibility.Collapsed;
                        }
                        // Re-adding the button last restores the layout that the add and delete
                        // handlers depend on, with the button as the final child.
                        StackPanel_Items1.Children.Add(button);
                    }
                    // Group 2 is rebuilt from the second entry with the same steps, using its own
                    // panel, button and delete handler.
                    if (tIndex == 1)
                    {
                        ItemName2.Text = value.title;
                        Button button = null;

                        for (int index = 0; index < StackPanel_Items2.Children.Count;)
                        {
                            if ((StackPanel_Items2.Children[index] as FengWuGuidesItem) != null)
                            {
                                StackPanel_Items2.Children.RemoveAt(index);
                            }
                            else if ((StackPanel_Items2.Children[index] as Button) != null)
                            {
                                button = StackPanel_Items2.Children[index] as Button;
                                StackPanel_Items2.Children.RemoveAt(index);

                            }
                        }
                        for (int index = 0; index < value.links.Count; index++)
                        {
                            FengWuGuidesItem mGuidesItem = new FengWuGuidesItem();
                            mGuidesItem.mKey = this.mKey;
                            mGuidesItem.mOwner = this.mOwner;
                            mGuidesItem.DeleteEvent += MGuidesItem_DeleteEvent2;
                            mGuidesItem.TextBox_Text.Text = value.links[index].text;
                            mGuidesItem.TextBox_Url.Text = value.links[index].url;
                            if (index > 2)
                            {
                                mGuidesItem.CanDelete = true;
                            }
                            else
                            {
                                mGuidesItem.CanDelete = false;
                            }
                            mGuidesItem.Label_Title.Content = "链接" + (index + 1).ToString();
                            StackPanel_Items2.Children.Add(mGuidesItem);
                        }
                        if (StackPanel_Items2.Children.Count == 10)
                        {
                            button.Visibility = Visibility.Collapsed;
                        }
                        StackPanel_Items2.Children.Add(button);
                    }
                    // Group 3 is rebuilt from the third entry with the same steps, using its own
                    // panel, button and delete handler.
                    if (tIndex == 2)
                    {
                        ItemName3.Text = value.title;
                        Button button = null;

                        for (int index = 0; index < StackPanel_Items3.Children.Count;)
                        {
                            if ((StackPanel_Items3.Children[index] as FengWuGuidesItem) != null)
                            {
                                StackPanel_Items3.Children.RemoveAt(index);
                            }
                            else if ((StackPanel_Items3.Children[index] as Button) != null)
                            {
                                button = StackPanel_Items3.Children[index] as Button;
                                StackPanel_Items3.Children.RemoveAt(index);
                            }
                        }
                        for (int index = 0; index < value.links.Count; index++)
                        {
                            FengWuGuidesItem mGuidesItem = new FengWuGuidesItem();
                            mGuidesItem.mKey = this.mKey;
                            mGuidesItem.mOwner = this.mOwner;
                            mGuidesItem.DeleteEvent += MGuidesItem_DeleteEvent3;
                            mGuidesItem.TextBox_Text.Text = value.links[index].text;
                            mGuidesItem.TextBox_Url.Text = value.links[index].url;
                            if (index > 2)
                            {
                                mGuidesItem.CanDelete = true;
                            }
                            else
                            {
                                mGuidesItem.CanDelete = false;
                            }
                            mGuidesItem.Label_Title.Content = "链接" + (index + 1).ToString();
                            StackPanel_Items3.Children.Add(mGuidesItem);
                        }

                        if (StackPanel_Items3.Children.Count == 10)
                        {
                            button.Visibility = Visibility.Collapsed;
                        }
                        StackPanel_Items3.Children.Add(button);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure part-way through is only logged, so groups already rebuilt keep their
                // new rows while later groups keep their old ones.
                LoggerHost.Log.Print.Error(ex);
            }
        }
    }
}
