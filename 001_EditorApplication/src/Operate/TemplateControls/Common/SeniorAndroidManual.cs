using System;
using System.Windows;
using System.Windows.Controls;
using Editor.Application.CustomControls.JwImageItem;
using Editor.Application.CustomControls.JwTextBox;
using Editor.Domain.Common;

namespace Editor.Application.Operate.TemplateControls.Common
{
    /// <summary>
    /// 安卓下载手动填写: a download link box and an icon item, for an app not picked from the app library.
    /// </summary>
    public class SeniorAndroidManual : UserControl
    {
        private readonly EditorTextBox mDownloadUrlBox = new EditorTextBox();
        private readonly ImageItemPro mImageItem = new ImageItemPro();
        private DBKey mKey = new DBKey();
        private Window mOwner;

        public SeniorAndroidManual()
        {
            StackPanel panel = new StackPanel();
            panel.Children.Add(mDownloadUrlBox);
            panel.Children.Add(mImageItem);
            Content = panel;
            mDownloadUrlBox.GetDBKey = () => { return mKey; };
            mDownloadUrlBox.GetOwner = () => { return mOwner; };
            mImageItem.GetDBKey = () => { return mKey; };
        }

        /// <summary>
        /// 初始化: the record and the owner window the boxes read through their callbacks.
        /// </summary>
        public void InitControl(DBKey aKey, Window aOwner)
        {
            mKey = aKey;
            mOwner = aOwner;
        }

        /// <summary>
        /// 获取手动填写的数据
        /// </summary>
        public MSeniorAndroidManual GetDataModel()
        {
            MSeniorAndroidManual model = new MSeniorAndroidManual();
            model.DownloadUrl = mDownloadUrlBox.GetTextTrim();
            model.ImagePath = mImageItem.GetImagePath();
            return model;
        }
    }
}
