using System;
using System.Windows;
using System.Windows.Controls;
using Editor.Application.CustomControls.JwImageItem;
using Editor.Application.CustomControls.JwTextBox;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;

namespace Editor.Application.Operate.TemplateControls.Common
{
    /// <summary>
    /// iOS多应用手动填写: one app slot's name, download link and picture, for an app not picked from the app library.
    /// </summary>
    public class SeniorIosMultiManual : UserControl
    {
        private readonly EditorTextBox mAppNameBox = new EditorTextBox();
        private readonly EditorTextBox mDownloadUrlBox = new EditorTextBox();
        private readonly ImageItemPro mImageItem = new ImageItemPro();
        private DBKey mKey = new DBKey();
        private Window mOwner;
        private ETempPicName mPicName;

        public SeniorIosMultiManual()
        {
            StackPanel panel = new StackPanel();
            panel.Children.Add(mAppNameBox);
            panel.Children.Add(mDownloadUrlBox);
            panel.Children.Add(mImageItem);
            Content = panel;
            mAppNameBox.GetDBKey = () => { return mKey; };
            mAppNameBox.GetOwner = () => { return mOwner; };
            mDownloadUrlBox.GetDBKey = () => { return mKey; };
            mDownloadUrlBox.GetOwner = () => { return mOwner; };
            mImageItem.GetDBKey = () => { return mKey; };
        }

        /// <summary>
        /// 初始化: the record, the owner window and the picture slot (one per app slot) this panel fills.
        /// </summary>
        public void InitControl(DBKey aKey, Window aOwner, ETempPicName aPicName)
        {
            mKey = aKey;
            mOwner = aOwner;
            mPicName = aPicName;
        }

        /// <summary>
        /// 获取手动填写的数据
        /// </summary>
        public MSeniorIosMultiManual GetDataModel()
        {
            MSeniorIosMultiManual model = new MSeniorIosMultiManual();
            model.AppName = mAppNameBox.GetTextTrim();
            model.DownloadUrl = mDownloadUrlBox.GetTextTrim();
            model.ImagePath = mImageItem.GetImagePath();
            return model;
        }
    }
}
