/*
 * Builds the editing panel for an advanced industry style creative and turns its inputs into an
 * MSeniorIndustryAdvancedStyle. InitControl must run first. It stores the key and owner window,
 * which the title, description and image children read back through delegates. It also wires the
 * refresh button and fills the phone combo box. The refresh button reloads phone data on a
 * thread-pool thread through LibRelationFactory and rebinds the combo box via InvokeHelper,
 * keeping the combo and button disabled until that work ends. GetDataModel reads every child back
 * and, when a phone is chosen, also stores it as a one-entry phone relation list in JSON.
 */
using Editor.Application.CustomControls.JwTextBox;
using Editor.Application.Operate.TemplateControls.Common;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Privonex.shenmaapi.Model;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using static Pro.Custom.Log.MyLog;

namespace Editor.Application.Operate.TemplateControls
{
    /// <summary>
    /// 行业高阶创新优惠
    /// </summary>
    public partial class SeniorIndustryAdvStyleAdd : UserControl
    {
        public SeniorIndustryAdvStyleAdd()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Starts as an empty DBKey until InitControl replaces it, and the phone lookups read this
        /// field each time they run.
        /// </summary>
        public DBKey mKey = new DBKey();
        public Window mOwner;

        /// <summary>
        /// 初始化控件
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aOwner"></param>
        public void InitControl(DBKey aKey, Window aOwner)
        {
            mKey = aKey;
            mOwner = aOwner;

            // The lambdas read the fields when they are called, not when they are created, so
            // later changes to mKey or mOwner reach the text boxes too.
            TextBox_Title.GetDBKey = () => { return mKey; };
            TextBox_Title.GetOwner = () => { return mOwner; };

            TextBox_Desc.GetDBKey = () => { return mKey; };
            TextBox_Desc.GetOwner = () => { return mOwner; };

            ShowUrlItem_ShowUrl.InitControl(aKey, aOwner); 
            TargetUrlItem_TargetUrl.InitControl(aKey,aOwner);

            ImageItem_PicImg.GetDBKey = () => { return mKey; };

            // Each item is a CommonControlItem built in ComboBox_Phone_DropDownOpened: Text holds
            // the phone number shown, and Value holds the whole PhoneLibItem that GetDataModel
            // reads back.
            ComboBox_Phone.SelectedValuePath = "Value";
            ComboBox_Phone.DisplayMemberPath = "Text";

            Button_Refresh.Click += Button_Refresh_Click;

            // Fills the list through GetPhoneRelation without calling LibRelationFactory.Load,
            // which only the refresh path does.
            BindPhone();
        }


        /// <summary>
        /// 获取控件数据
        /// </summary>
        /// <returns></returns>
        public MSeniorIndustryAdvancedStyle GetDataModel()
        {
            // Any exception while reading the children is logged and turned into a null result, so
            // callers must check for null.
            try
            {
                //新建对象
                MSeniorIndustryAdvancedStyle modelDB = new MSeniorIndustryAdvancedStyle();

                //基础
                modelDB.Title = TextBox_Title.GetTextTrim();
                modelDB.Desc = TextBox_Desc.GetTextTrim();
                modelDB.ShowUrl = ShowUrlItem_ShowUrl.GetUrl();
                modelDB.VisitUrl = TargetUrlItem_TargetUrl.GetUrl();

                //图片
                modelDB.PicImg = ImageItem_PicImg.GetImagePath();

                // With no phone chosen, TelPhone is null and PhoneLibRelations is left unassigned.
                if (ComboBox_Phone.SelectedItem == null)
                {
                    modelDB.TelPhone = null;
                }
                else
                {
                    // If the selected item is not a CommonControlItem, the cast gives null and the
                    // dereference throws, so the method returns null through the catch.
                    PhoneLibItem item = (ComboBox_Phone.SelectedItem as CommonControlItem).Value as PhoneLibItem;
                    modelDB.TelPhone = item.phone;

                    PhoneLibRelation relation = new PhoneLibRelation();
                    // Only one phone can be picked, so the list has a single entry at index 1; for
                    // example, phoneId 42 is serialized as a one-element list holding index 1 and
                    // phoneId 42.
                    relation.index = 1;
                    relation.phoneId = item.phoneId;

                    List<PhoneLibRelation> phoneData = new List<PhoneLibRelation>() { relation };
                    modelDB.PhoneLibRelations = JsonHelper.SerializeObject(phoneData);
                }

                return modelDB;
            }
            catch (Exception ex)
            {
                Log.Print.Error("获取控件数据异常", ex);
                return null;
            }
        }


        #region 号码库
        private void Button_Refresh_Click(object sender, RoutedEventArgs e)
        {
            try
            { 
                // Both controls stay disabled until GetRelation's finally block re-enables them,
                // so no second refresh can be started while one runs.
                ComboBox_Phone.IsEnabled = false;  
                Button_Refresh.IsEnabled = false; 
                Button_Refresh.Content = "加载中";
                // The load runs on a thread-pool thread, so GetRelation reaches the controls only
                // through InvokeHelper.
                ThreadPool.QueueUserWorkItem(new WaitCallback(GetRelation));
            }
            catch (Exception ex)
            {
                Log.Print.Error("ComboBox_Phone_SelectionChanged异常", ex);
            }
        }

        /// <summary>
        /// 绑定号码库
        /// </summary>
        private void BindPhone()
        {
            // Going through InvokeHelper on the combo box lets GetRelation call this from its
            // worker thread.
            Editor.Domain.Common.InvokeHelper.Invoke(ComboBox_Phone, () =>
            {
               ComboBox_Phone_DropDownOpened();
            }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// 刷新号码库
        /// </summary>
        private void GetRelation(object state)
        {
            try
            {
                // Load runs before BindPhone so the rebinding reads the freshly loaded data for
                // mKey.
                LibRelationFactory.Load(mKey);
                BindPhone();
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
            finally
            {
                // Restores the controls and the button text whether the load succeeded or threw.
                Editor.Domain.Common.InvokeHelper.Invoke(Button_Refresh, () =>
                {
                    ComboBox_Phone.IsEnabled = true;
                    Button_Refresh.IsEnabled = true;
                    Button_Refresh.Content = "刷新";
                }, DispatcherPriority.Normal);
            }
        }


        private void ComboBox_Phone_DropDownOpened()
        {
            try
            {
                List<PhoneLibItem> ds = LibRelationFactory.GetPhoneRelation(mKey);

                // Clearing first means that when GetPhoneRelation returns null, the combo box ends
                // up empty with nothing selected instead of keeping the old list.
                ComboBox_Phone.ItemsSource = null;
                ComboBox_Phone.SelectedIndex = -1;

                if (ds != null)
                {
                    ObservableCollection<CommonControlItem> result = new ObservableCollection<CommonControlItem>();
                    foreach (PhoneLibItem item in ds)
                    {
                        CommonControlItem temp = new CommonControlItem();
                        temp.Text = item.phone;
                        temp.Value = item;
                        result.Add(temp);
                    }

                    ComboBox_Phone.ItemsSource = result;
                    // The first phone is preselected after every rebind, replacing any earlier
                    // choice.
                    ComboBox_Phone.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error("SeniorIndustryAdvStyle.ComboBox_Phone_DropDownOpened 异常", ex);
            }
        }
        #endregion
    }
}
