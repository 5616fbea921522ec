using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Editor.BLL.Factory;
using Editor.Domain.Common;

namespace Editor.Application.Operate.TemplateControls.Common
{
    /// <summary>
    /// 安卓应用库选择: an app of the account's app library and one of its channel packages
    /// (LibRelationFactory). With nothing chosen, App and Package are null.
    /// </summary>
    public class AndroidAuto : UserControl
    {
        private readonly ComboBox mAppBox = new ComboBox();
        private readonly ComboBox mPackageBox = new ComboBox();
        private List<MAndroidAuto> mItems = new List<MAndroidAuto>();

        public AndroidAuto()
        {
            StackPanel panel = new StackPanel();
            panel.Children.Add(mAppBox);
            panel.Children.Add(mPackageBox);
            Content = panel;
            mAppBox.DisplayMemberPath = "Text";
            mPackageBox.DisplayMemberPath = "Text";
            mAppBox.SelectionChanged += (s, e) => BindPackages();
        }

        /// <summary>
        /// 初始化: fills the app list from the account's app library.
        /// </summary>
        public void InitControl(DBKey aKey)
        {
            mItems = LibRelationFactory.GetAndroidRelation(aKey) ?? new List<MAndroidAuto>();
            mAppBox.ItemsSource = mItems.GroupBy(i => i.App.appId)
                .Select(g => new CommonControlItem(g.First().App.appName, g.Key)).ToList();
            mAppBox.SelectedIndex = -1;
        }

        private void BindPackages()
        {
            CommonControlItem app = mAppBox.SelectedItem as CommonControlItem;
            mPackageBox.ItemsSource = app == null ? null : mItems.Where(i => i.App.appId == (long)app.Value)
                .Select(i => new CommonControlItem(i.Package.channelDownUrl, i)).ToList();
            mPackageBox.SelectedIndex = app == null ? -1 : 0;
        }

        /// <summary>
        /// 获取选中的应用与渠道包
        /// </summary>
        public MAndroidAuto GetData()
        {
            CommonControlItem package = mPackageBox.SelectedItem as CommonControlItem;
            MAndroidAuto chosen = package == null ? null : package.Value as MAndroidAuto;
            return new MAndroidAuto { App = chosen == null ? null : chosen.App, Package = chosen == null ? null : chosen.Package };
        }

        public MAndroidAuto GetMAndroidAuto()
        {
            return GetData();
        }

        public MAndroidAuto GetModel()
        {
            return GetData();
        }
    }
}
