/*
 * Builds the data model for a three-app Android template from the editors on this control.
 * InitControl stores the record key and owner window. The text boxes and the image item get
 * lambdas that return the current fields, while the manual editors, auto pickers and URL items
 * receive the values directly. GetDataModel reads the shared text, URLs and picture. For each of
 * the three app slots it then takes name, download URL and image from whichever tab is selected,
 * manual or auto. Auto slots also add a relation entry that is serialized into AppLibRelations.
 * InitControl does this wiring, so it is meant to run before the children are edited or read.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Editor.Application.Operate.TemplateControls.Common;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.Application.Operate.TemplateControls
{
    /// <summary>
    /// SeniorAndroidMultiSupremacy.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorAndroidMultiSupremacy : UserControl
    {
        /// <summary>
        /// Record key for the child editors. The GetDBKey lambdas read this field on every call, so
        /// reassigning it later changes what the text boxes and image item see.
        /// </summary>
        public DBKey mKey = new DBKey();
        /// <summary>
        /// Owner window, null until InitControl sets it. The GetOwner lambdas read it at call time,
        /// just as they do for mKey.
        /// </summary>
        public Window mOwner;
        public SeniorAndroidMultiSupremacy()
        {
            InitializeComponent();
        }


        /// <summary>
        /// 初始化基于物料数据码控件子项
        /// </summary>
        public void InitControl(DBKey aKey, Window aOwner)
        {
            mKey = aKey;
            mOwner = aOwner;

            // These lambdas close over this instance rather than over aKey, so each call returns
            // the current mKey instead of the key passed in here.
            this.TextBox_Title.GetDBKey = () => { return mKey; };
            this.TextBox_DescText.GetDBKey = () => { return mKey; };
            this.TextBox_App1Desc.GetDBKey = () => { return mKey; };
            this.TextBox_App2Desc.GetDBKey = () => { return mKey; };
            this.TextBox_App3Desc.GetDBKey = () => { return mKey; };
            this.TextBox_More.GetDBKey = () => { return mKey; };
            this.ImageItem_PicImg.GetDBKey = () => { return mKey; };

            // Each manual editor is told which picture slot it fills: pic1_img for app 1, pic2_img
            // for app 2, pic3_img for app 3. The auto pickers get only the key.
            this.SeniorAndroidManual1.InitControl(aKey, aOwner, Domain.CommEnum.ETempPicName.pic1_img);
            this.AndroidAuto1.InitControl(aKey);

            this.SeniorAndroidManual2.InitControl(aKey, aOwner, Domain.CommEnum.ETempPicName.pic2_img);
            this.AndroidAuto2.InitControl(aKey);

            this.SeniorAndroidManual3.InitControl(aKey, aOwner, Domain.CommEnum.ETempPicName.pic3_img);
            this.AndroidAuto3.InitControl(aKey);

            TextBox_Title.GetOwner = () => { return this.mOwner; };
            TextBox_DescText.GetOwner = () => { return this.mOwner; };
            TextBox_App1Desc.GetOwner = () => { return this.mOwner; };
            TextBox_App2Desc.GetOwner = () => { return this.mOwner; };
            TextBox_App3Desc.GetOwner = () => { return this.mOwner; };
            TextBox_More.GetOwner = () => { return this.mOwner; };

            // The URL items take key and owner once, by value, not through lambdas, so a later
            // change to mKey or mOwner does not reach them.
            this.UrlItem_ShowUrl.InitControl(aKey, aOwner);
            this.HttpUrlItem_VisitUrl.InitControl(aKey, aOwner);
        }
        /// <summary>
        /// Returns null when any read throws, after logging the error, so callers must check for
        /// null before saving.
        /// </summary>
        public MSeniorAndroidMultiSupremacy GetDataModel()
        {
            try
            {
                MSeniorAndroidMultiSupremacy model = new MSeniorAndroidMultiSupremacy();

                // Holds relations only for auto slots whose app and package were both found. It
                // stays empty when every slot is manual.
                List<Privonex.shenmaapi.Model.AppLibRelation> apps = new List<Privonex.shenmaapi.Model.AppLibRelation>();
                model.Title = this.TextBox_Title.GetTextTrim();
                model.DescText = this.TextBox_DescText.GetTextTrim();
                model.ShowUrl = this.UrlItem_ShowUrl.GetUrl();
                model.TargetUrl = this.HttpUrlItem_VisitUrl.GetUrl();

                model.App1Desc = this.TextBox_App1Desc.GetTextTrim();
                model.App2Desc = this.TextBox_App2Desc.GetTextTrim();
                model.App3Desc = this.TextBox_App3Desc.GetTextTrim();
                model.More = this.TextBox_More.GetTextTrim();
                model.PicImg = this.ImageItem_PicImg.GetImagePath();
                // On the manual tab, a null model from the sub-editor leaves the App1 fields unset
                // and adds no relation.
                if (TabItemManual1.IsSelected)
                {
                    MSeniorAndroidMultiManual san_1 = SeniorAndroidManual1.GetDataModel();
                    if (san_1 != null)
                    {
                        model.App1Name = san_1.AppName;
                        model.App1DownloadUrl = san_1.DownloadUrl;
                        model.Pic1Img = san_1.ImagePath;
                    }
                }
                // This check runs after the manual one, so if both tabs reported selected, the
                // auto values would overwrite the manual ones. App and Package must both be
                // non-null; for example, an app chosen with no package leaves slot 1 empty.
                if (TabItemAuto1.IsSelected)
                {
                    var auto1 = AndroidAuto1.GetModel();
                    if (auto1.App != null && auto1.Package != null)
                    {
                        model.App1Name = auto1.App.appName;
                        model.App1DownloadUrl = auto1.Package.channelDownUrl;
                        model.Pic1Img = auto1.App.appLogo;
                        Privonex.shenmaapi.Model.AppLibRelation appRel = new Privonex.shenmaapi.Model.AppLibRelation();
                        appRel.appId = auto1.App.appId;
                        appRel.appSourceId = auto1.Package.channelId;
                        // The index ties this relation to slot 1; slots 2 and 3 write 2 and 3, so
                        // the list order alone does not identify the slot.
                        appRel.index = 1;
                        apps.Add(appRel);
                    }
                }
                if (TabItemManual2.IsSelected)
                {
                    MSeniorAndroidMultiManual san_2 = SeniorAndroidManual2.GetDataModel();
                    if (san_2 != null)
                    {
                        model.App2Name = san_2.AppName;
                        model.App2DownloadUrl = san_2.DownloadUrl;
                        model.Pic2Img = san_2.ImagePath;
                    }
                }
                if (TabItemAuto2.IsSelected)
                {
                    var auto1 = AndroidAuto2.GetModel();
                    if (auto1.App != null && auto1.Package != null)
                    {
                        model.App2Name = auto1.App.appName;
                        model.App2DownloadUrl = auto1.Package.channelDownUrl;
                        model.Pic2Img = auto1.App.appLogo;
                        Privonex.shenmaapi.Model.AppLibRelation appRel = new Privonex.shenmaapi.Model.AppLibRelation();
                        appRel.appId = auto1.App.appId;
                        appRel.appSourceId = auto1.Package.channelId;
                        appRel.index = 2;
                        apps.Add(appRel);
                    }
                }
                if (TabItemManual3.IsSelected)
                {
                    MSeniorAndroidMultiManual san_3 = SeniorAndroidManual3.GetDataModel();
                    if (san_3 != null)
                    {
                        model.App3Name = san_3.AppName;
                        model.App3DownloadUrl = san_3.DownloadUrl;
                        model.Pic3Img = san_3.ImagePath;
                    }
                }
                if (TabItemAuto3.IsSelected)
                {
                    var auto1 = AndroidAuto3.GetModel();
                    if (auto1.App != null && auto1.Package != null)
                    {
                        model.App3Name = auto1.App.appName;
                        model.App3DownloadUrl = auto1.Package.channelDownUrl;
                        model.Pic3Img = auto1.App.appLogo;
                        Privonex.shenmaapi.Model.AppLibRelation appRel = new Privonex.shenmaapi.Model.AppLibRelation();
                        appRel.appId = auto1.App.appId;
                        appRel.appSourceId = auto1.Package.channelId;
                        appRel.index = 3;
                        apps.Add(appRel);
                    }
                }
                // The list is serialized even when empty, so AppLibRelations always holds the
                // serialized list and never stays unset.
                model.AppLibRelations = JsonHelper.SerializeObject(apps);
                return model;
            }
            catch (Exception ex)
            {
                // Any failure while reading the children ends here, and the whole model is dropped
                // rather than returned half filled.
                Pro.Custom.Log.MyLog.Log.Print.Error("保存物料详细信息异常:", ex);
                return null;
            }
        }
    }
}
