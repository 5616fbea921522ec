/*
 * Builds the data model for a three-app Android ad template. Each app slot has its own pair of
 * tabs: one for a manual sub-editor and one for an auto sub-editor. The title, display URL and
 * target URL are read first, then the slots are read in order 1, 2, 3. Each slot fills its own
 * numbered name, download URL and picture fields from whichever tab is selected. Slots filled from
 * the auto tab also add an AppLibRelation whose index equals the slot number. All the relations
 * are serialized into one JSON string at the end, and any exception is logged and yields null.
 */
using Editor.Application.Operate.TemplateControls.Common;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Privonex.shenmaapi.Model;
using static Pro.Custom.Log.MyLog;

namespace Editor.Application.Operate.TemplateControls
{
    /// <summary>
    /// SeniorAndroidMultiAdd.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorAndroidMultiAdd : UserControl
    {
        /// <summary>
        /// Defaults to a new DBKey until InitControl replaces it; only the title box reads it
        /// through a delegate.
        /// </summary>
        public DBKey mKey;
        public Window mOwner;

        public SeniorAndroidMultiAdd()
        {
            this.mKey = new DBKey();
            InitializeComponent();
        }

        /// <summary>
        /// Call before GetDataModel. Manual sub-editor N is bound to picture name picN_img, which
        /// pairs it with the PicNImg field it fills below.
        /// </summary>
        public void InitControl(DBKey aKey, Window aOwner)
        {
            this.mKey = aKey;
            this.mOwner = aOwner;
            TextBox_Title.GetDBKey = () => { return this.mKey; };
            TextBox_Title.GetOwner = () => { return this.mOwner; };

            UrlItem_ShowUrl.InitControl(aKey, aOwner);
            HttpUrlItem_VisitUrl.InitControl(aKey, aOwner);

            // Each manual editor is tagged with its slot's picture name, so the three slots upload
            // to distinct picture fields.
            SeniorAndroidMultiManual1.InitControl(aKey, aOwner, ETempPicName.pic1_img);
            AndroidAuto1.InitControl(aKey);
            SeniorAndroidMultiManual2.InitControl(aKey, aOwner, ETempPicName.pic2_img);
            AndroidAuto2.InitControl(aKey);
            SeniorAndroidMultiManual3.InitControl(aKey, aOwner, ETempPicName.pic3_img);
            AndroidAuto3.InitControl(aKey);
        }

        public MSeniorAndroidMulti GetDataModel()
        {
            try
            {
                MSeniorAndroidMulti aModel = new MSeniorAndroidMulti();
                // Collects the relations from auto-filled slots only. It is serialized even if no
                // slot contributed, so AppLibRelations is always set on success.
                List<AppLibRelation> appLibRelations = new List<AppLibRelation>();
                aModel.Title = TextBox_Title.GetTextTrim();
                aModel.ShowUrl = UrlItem_ShowUrl.GetUrl();
                aModel.TargetUrl = HttpUrlItem_VisitUrl.GetUrl();

                // A null manual model leaves the slot-1 name, download URL and picture unset.
                if (TabItemManual1.IsSelected)
                {
                    MSeniorAndroidMultiManual updateModel = SeniorAndroidMultiManual1.GetDataModel();
                    if (updateModel != null)
                    {
                        aModel.Appname1H1 = updateModel.AppName;
                        aModel.AndroiddownloadUrl1 = updateModel.DownloadUrl;
                        aModel.Pic1Img = updateModel.ImagePath;
                    }
                }

                // As in the single-app template, both App and Package must be set. If either is
                // missing, slot 1 gets no values and no relation.
                if (TabItemAuto1.IsSelected)
                {
                    MAndroidAuto aManual = AndroidAuto1.GetMAndroidAuto();
                    if (aManual.App != null && aManual.Package != null)
                    {
                        aModel.Appname1H1 = aManual.App.appName;
                        aModel.AndroiddownloadUrl1 = aManual.Package.channelDownUrl;
                        aModel.Pic1Img = aManual.App.appLogo;

                        AppLibRelation relation = new AppLibRelation
                        {
                            appId = aManual.App.appId,
                            appSourceId = aManual.Package.channelId,
                            index = 1
                        };
                        appLibRelations.Add(relation);
                    }
                }

                if (TabItemManual2.IsSelected)
                {
                    MSeniorAndroidMultiManual updateModel = SeniorAndroidMultiManual2.GetDataModel();
                    if (updateModel != null)
                    {
                        aModel.Appname2H1 = updateModel.AppName;
                        aModel.AndroiddownloadUrl2 = updateModel.DownloadUrl;
                        aModel.Pic2Img = updateModel.ImagePath;
                    }
                }

                // Slot 2 follows the same pattern, writing the *2 fields and a relation with index
                // 2.
                if (TabItemAuto2.IsSelected)
                {
                    MAndroidAuto aManual = AndroidAuto2.GetMAndroidAuto();
                    if (aManual.App != null && aManual.Package != null)
                    {
                        aModel.Appname2H1 = aManual.App.appName;
                        aModel.AndroiddownloadUrl2 = aManual.Package.channelDownUrl;
                        aModel.Pic2Img = aManual.App.appLogo;

                        AppLibRelation relation = new AppLibRelation
                        {
                            appId = aManual.App.appId,
                            appSourceId = aManual.Package.channelId,
                            index = 2
                        };
                        appLibRelations.Add(relation);
                    }
                }


                if (TabItemManual3.IsSelected)
                {
                    MSeniorAndroidMultiManual updateModel = SeniorAndroidMultiManual3.GetDataModel();
                    if (updateModel != null)
                    {
                        aModel.Appname3H1 = updateModel.AppName;
                        aModel.AndroiddownloadUrl3 = updateModel.DownloadUrl;
                        aModel.Pic3Img = updateModel.ImagePath;
                    }
                }

                // Slot 3 follows the same pattern, writing the *3 fields and a relation with index
                // 3.
                if (TabItemAuto3.IsSelected)
                {
                    MAndroidAuto aManual = AndroidAuto3.GetMAndroidAuto();
                    if (aManual.App != null && aManual.Package != null)
                    {
                        aModel.Appname3H1 = aManual.App.appName;
                        aModel.AndroiddownloadUrl3 = aManual.Package.channelDownUrl;
                        aModel.Pic3Img = aManual.App.appLogo;

                        AppLibRelation relation = new AppLibRelation
                        {
                            appId = aManual.App.appId,
                            appSourceId = aManual.Package.channelId,
                            index = 3
                        };
                        appLibRelations.Add(relation);
                    }

                }
                // The serialization runs once, after all three slots, so the relations come out in
                // slot order.
                aModel.AppLibRelations = JsonHelper.SerializeObject(appLibRelations);
                return aModel;
            }
            catch (Exception ex)
            {
                // Relations gathered before the failure are discarded along with the partial
                // model.
                Log.Print.Error("获取数据出错,请检查", ex);
                return null;
            }
        }
    }
}
