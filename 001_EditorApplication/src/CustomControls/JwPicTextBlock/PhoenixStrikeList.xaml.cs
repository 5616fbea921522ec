/*
 * Shows a preview of a list of up to six commodities, each with a name button, a tag button, a
 * description and a commodity description. LoadIdea copies a ListPreviewModel into those controls
 * and then builds showCommodList, the shared list of per-slot visibility functions. The visibility
 * functions decide from the filled-in control values whether a slot is shown. LoadIdea and
 * Btn_Close_Click show at most three non-empty slots, while Btn_More_Click shows every non-empty
 * slot. Clicking a link button opens its Tag URL in the system's default handler.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Editor.Domain.Common;

namespace Editor.Application.CustomControls.JwPicTextBlock
{
    /// <summary>
    /// PhoenixStrikeList.xaml 的交互逻辑
    /// </summary>
    public partial class PhoenixStrikeList : UserControl
    {
        Stack<Func<bool>> showStack;
        // 商品显示函数列表
        List<Func<bool, bool>> showCommodList;

        public PhoenixStrikeList()
        {
            showStack = new Stack<Func<bool>>();
            // Starts empty, so More or Close clicked before LoadIdea only swaps the two buttons
            // and shows or hides no slot.
            showCommodList = new List<Func<bool, bool>>();
            InitializeComponent();
        }
        public void LoadIdea(ListPreviewModel aModel)
        {
            try
            {
                // A null model is replaced by a default-filled one, so the preview still renders.
                if (null == aModel)
                {
                    aModel = new ListPreviewModel();
                    aModel.SetDefaultValue();
                }

                // Each button's Tag holds the URL that Btn_Link_Click reads when the button is
                // clicked.
                this.btn_title.Tag = aModel.TitleUrl;

                this.btn_Name1.Content = aModel.CommodName1;
                this.btn_Name2.Content = aModel.CommodName2;
                this.btn_Name3.Content = aModel.CommodName3;
                this.btn_Name4.Content = aModel.CommodName4;
                this.btn_Name5.Content = aModel.CommodName5;
                this.btn_Name6.Content = aModel.CommodName6;

                // The name button and the tag button of a slot get the same link URL, so clicking
                // either one opens the same page.
                this.btn_Name1.Tag = aModel.LinkUrl1;
                this.btn_Name2.Tag = aModel.LinkUrl2;
                this.btn_Name3.Tag = aModel.LinkUrl3;
                this.btn_Name4.Tag = aModel.LinkUrl4;
                this.btn_Name5.Tag = aModel.LinkUrl5;
                this.btn_Name6.Tag = aModel.LinkUrl6;

                this.btn_Show1.Tag = aModel.LinkUrl1;
                this.btn_Show2.Tag = aModel.LinkUrl2;
                this.btn_Show3.Tag = aModel.LinkUrl3;
                this.btn_Show4.Tag = aModel.LinkUrl4;
                this.btn_Show5.Tag = aModel.LinkUrl5;
                this.btn_Show6.Tag = aModel.LinkUrl6;

                this.btn_Show1.Content = aModel.Tag1;
                this.btn_Show2.Content = aModel.Tag2;
                this.btn_Show3.Content = aModel.Tag3;
                this.btn_Show4.Content = aModel.Tag4;
                this.btn_Show5.Content = aModel.Tag5;
                this.btn_Show6.Content = aModel.Tag6;

                this.label_CommodDesc1.Content = aModel.CommodDesc1;
                this.label_CommodDesc2.Content = aModel.CommodDesc2;
                this.label_CommodDesc3.Content = aModel.CommodDesc3;
                this.label_CommodDesc4.Content = aModel.CommodDesc4;
                this.label_CommodDesc5.Content = aModel.CommodDesc5;
                this.label_CommodDesc6.Content = aModel.CommodDesc6;

                this.label_Desc1.Content = aModel.Desc1;
                this.label_Desc2.Content = aModel.Desc2;
                this.label_Desc3.Content = aModel.Desc3;
                this.label_Desc4.Content = aModel.Desc4;
                this.label_Desc5.Content = aModel.Desc5;
                this.label_Desc6.Content = aModel.Desc6;

                PreviewHelper.PreviewTitle(aModel.Title, this.btn_title);

                // The preview starts collapsed: More is visible and Close is hidden, to match the
                // three-slot cap applied below.
                this.btn_More.Visibility = Visibility.Visible;
                this.btn_Close.Visibility = Visibility.Hidden;

                // The list is rebuilt on every load, and its order sets which slots count toward
                // the first three.
                showCommodList = new List<Func<bool, bool>>();
                showCommodList.Add(isShowCommod1);
                showCommodList.Add(isShowCommod2);
                showCommodList.Add(isShowCommod3);
                showCommodList.Add(isShowCommod4);
                showCommodList.Add(isShowCommod5);
                showCommodList.Add(isShowCommod6);

                // The counter counts only slots that were actually shown, so empty slots do not
                // use up the cap. For example, if slots 1 and 2 are empty and 3 to 6 are filled,
                // slots 3, 4 and 5 are shown, nnum reaches 3, and slot 6 is passed false and
                // hidden.
                int nnum = 0;
                bool result = true;
                foreach (var item in showCommodList)
                {
                    // Once three slots are shown, every later slot is forced hidden, whatever its
                    // content.
                    if (nnum >= 3)
                        result = false;

                    if (item(result))
                        nnum++;
                }
            }
            catch (Exception ex)
            {
                //加载错误
                AppLogging.LoggerHost.Log.Print.Error("LoadError", ex);
            }
        }

        /// <summary>
        /// Expands the list by passing true to every slot, so every non-empty slot is shown.
        /// </summary>
        private void Btn_More_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.btn_More.Visibility = Visibility.Hidden;
            this.btn_Close.Visibility = Visibility.Visible;

            int nnum = 0;
            //显示所有商品
            foreach (var item in showCommodList)
            {
                if (item(true))
                    nnum++;
            }

            // Moves the Close button to the grid row whose index equals the number of shown slots;
            // with five non-empty slots it goes to row 5.
            this.btn_Close.SetValue(Grid.RowProperty, nnum);
        }

        /// <summary>
        /// Collapses the list again with the same first-three-non-empty rule that LoadIdea uses.
        /// </summary>
        private void Btn_Close_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.btn_More.Visibility = Visibility.Visible;
            this.btn_Close.Visibility = Visibility.Hidden;

            bool result = true;
            int nnum = 0;
            //只显示前三个商品
            foreach (var item in showCommodList)
            {
                if (nnum >= 3)
                    result = false;

                if (item(result))
                    nnum++;
            }
        }

        /// <summary>
        /// Shows all four controls of slot 1 only when the caller allows it and the name, the
        /// description label or the link Tag is non-blank. The commodity description is not part of
        /// the test. Otherwise the four controls are set to Hidden, which keeps their layout space,
        /// and the method returns false so the caller does not count the slot.
        /// </summary>
        public bool isShowCommod1(bool result)
        {
            if (result && (!string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Name1.Content))
                || !string.IsNullOrWhiteSpace(Convert.ToString(this.label_Desc1.Content))
            || !string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Name1.Tag))))
            {
                this.btn_Name1.Visibility = Visibility.Visible;
                this.label_CommodDesc1.Visibility = Visibility.Visible;
                this.label_Desc1.Visibility = Visibility.Visible;
                this.btn_Show1.Visibility = Visibility.Visible;

                return true;
            }
            else
            {
                this.btn_Name1.Visibility = Visibility.Hidden;
                this.label_CommodDesc1.Visibility = Visibility.Hidden;
                this.label_Desc1.Visibility = Visibility.Hidden;
                this.btn_Show1.Visibility = Visibility.Hidden;

                return false;
            }
        }
        /// <summary>
        /// Same rule as slot 1, applied to the slot 2 controls.
        /// </summary>
        public bool isShowCommod2(bool result)
        {
            if (result && (!string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Name2.Content))
                || !string.IsNullOrWhiteSpace(Convert.ToString(this.label_Desc2.Content))
            || !string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Name2.Tag))))
            {
                this.btn_Name2.Visibility = Visibility.Visible;
                this.label_CommodDesc2.Visibility = Visibility.Visible;
                this.label_Desc2.Visibility = Visibility.Visible;
                this.btn_Show2.Visibility = Visibility.Visible;

                return true;
            }
            else
            {
                this.btn_Name2.Visibility = Visibility.Hidden;
                this.label_CommodDesc2.Visibility = Visibility.Hidden;
                this.label_Desc2.Visibility = Visibility.Hidden;
                this.btn_Show2.Visibility = Visibility.Hidden;

                return false;
            }
        }
        /// <summary>
        /// Same rule as slot 1, applied to the slot 3 controls.
        /// </summary>
        public bool isShowCommod3(bool result)
        {
            if (result && (!string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Name3.Content))
                || !string.IsNullOrWhiteSpace(Convert.ToString(this.label_Desc3.Content))
            || !string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Name3.Tag))))
            {
                this.btn_Name3.Visibility = Visibility.Visible;
                this.label_CommodDesc3.Visibility = Visibility.Visible;
                this.label_Desc3.Visibility = Visibility.Visible;
                this.btn_Show3.Visibility = Visibility.Visible;

                return true;
            }
            else
            {
                this.btn_Name3.Visibility = Visibility.Hidden;
                this.label_CommodDesc3.Visibility = Visibility.Hidden;
                this.label_Desc3.Visibility = Visibility.Hidden;
                this.btn_Show3.Visibility = Visibility.Hidden;

                return false;
            }
        }
        /// <summary>
        /// Same rule as slot 1, applied to the slot 4 controls.
        /// </summary>
        public bool isShowCommod4(bool result)
        {
            if (result && (!string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Name4.Content))
                || !string.IsNullOrWhiteSpace(Convert.ToString(this.label_Desc4.Content))
            || !string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Name4.Tag))))
            {
                this.btn_Name4.Visibility = Visibility.Visible;
                this.label_CommodDesc4.Visibility = Visibility.Visible;
                this.label_Desc4.Visibility = Visibility.Visible;
                this.btn_Show4.Visibility = Visibility.Visible;

                return true;
            }
            else
            {
                this.btn_Name4.Visibility = Visibility.Hidden;
                this.label_CommodDesc4.Visibility = Visibility.Hidden;
                this.label_Desc4.Visibility = Visibility.Hidden;
                this.btn_Show4.Visibility = Visibility.Hidden;

                return false;
            }
        }
        /// <summary>
        /// Same rule as slot 1, applied to the slot 5 controls.
        /// </summary>
        public bool isShowCommod5(bool result)
        {
            if (result && (!string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Name5.Content))
                || !string.IsNullOrWhiteSpace(Convert.ToString(this.label_Desc5.Content))
            || !string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Name5.Tag))))
            {
                this.btn_Name5.Visibility = Visibility.Visible;
                this.label_CommodDesc5.Visibility = Visibility.Visible;
                this.label_Desc5.Visibility = Visibility.Visible;
                this.btn_Show5.Visibility = Visibility.Visible;

                return true;
            }
            else
            {
                this.btn_Name5.Visibility = Visibility.Hidden;
                this.label_CommodDesc5.Visibility = Visibility.Hidden;
                this.label_Desc5.Visibility = Visibility.Hidden;
                this.btn_Show5.Visibility = Visibility.Hidden;

                return false;
            }
        }
        /// <summary>
        /// Same rule as slot 1, applied to the slot 6 controls.
        /// </summary>
        public bool isShowCommod6(bool result)
        {
            if (result && (!string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Name6.Content))
                || !string.IsNullOrWhiteSpace(Convert.ToString(this.label_Desc6.Content))
            || !string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Name6.Tag))))
            {
                this.btn_Name6.Visibility = Visibility.Visible;
                this.label_CommodDesc6.Visibility = Visibility.Visible;
                this.label_Desc6.Visibility = Visibility.Visible;
                this.btn_Show6.Visibility = Visibility.Visible;

                return true;
            }
            else
            {
                this.btn_Name6.Visibility = Visibility.Hidden;
                this.label_CommodDesc6.Visibility = Visibility.Hidden;
                this.label_Desc6.Visibility = Visibility.Hidden;
                this.btn_Show6.Visibility = Visibility.Hidden;

                return false;
            }
        }

        /// <summary>
        /// 按钮点击事件--试阅 优品商店
        /// </summary>
        public void Btn_Link_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(Convert.ToString((sender as Button).Tag)))
            {
                (sender as Button).Tag = Editor.Domain.Config.PreviewConfig.Idea_VisitUrl;
            }
            else if (!(sender as Button).Tag.ToString().StartsWith("http://") &&
                      !(sender as Button).Tag.ToString().StartsWith("https://"))
            {
                (sender as Button).Tag = "http://" + (sender as Button).Tag.ToString();
            }

            if (!string.IsNullOrEmpty(Convert.ToString((sender as Button).Tag)))
            {
                // Only a string that Uri accepts as a well-formed relative or absolute URI is
                // started; anything else does nothing.
                if (Uri.IsWellFormedUriString((sender as Button).Tag.ToString(), UriKind.RelativeOrAbsolute))
                {
                    try
                    {
                        // Process.Start passes the URL string to the shell, which opens it with
                        // the registered handler.
                        System.Diagnostics.Process.Start((sender as Button).Tag.ToString());
                    }
                    catch (Exception ex)
                    {
                        // A failure to start the handler is logged instead of being thrown into
                        // the click handler.
                        AppLogging.LoggerHost.Log.Print.Error(ex);
                    }
                }
            }
        }
    }
}
