using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Editor.BLL.Factory;
using Editor.Domain.Common;

namespace Editor.Application.Operate.TemplateControls.Common
{
    /// <summary>
    /// iOS应用库选择: an app of the account's app library (LibRelationFactory). With nothing
    /// chosen, the data model is null.
    /// </summary>
    public class IosAuto : UserControl
    {
        private readonly ComboBox mAppBox = new ComboBox();

        public IosAuto()
        {
            Content = mAppBox;
            mAppBox.DisplayMemberPath = "Text";
            mAppBox.SelectedValuePath = "Value";
        }

        /// <summary>
        /// 初始化: fills the app list from the account's app library.
        /// </summary>
        public void InitControl(DBKey aKey)
        {
            List<MIosAuto> items = LibRelationFactory.GetIosRelation(aKey) ?? new List<MIosAuto>();
            mAppBox.ItemsSource = items.Select(i => new CommonControlItem(i.App.appName, i)).ToList();
            mAppBox.SelectedIndex = -1;
        }

        /// <summary>
        /// 获取选中的应用
        /// </summary>
        public MIosAuto GetDataModel()
        {
            return mAppBox.SelectedValue as MIosAuto;
        }

        public MIosAuto GetSelectData()
        {
            return GetDataModel();
        }
    }
}
