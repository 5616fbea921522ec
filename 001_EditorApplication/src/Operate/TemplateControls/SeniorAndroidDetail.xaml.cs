/*
 * Builds the data model for a single-app Android ad template from the values the user entered in
 * this editor control. InitControl hands the current key and owner window to the text boxes and
 * image items as delegates, and passes them directly to the URL items and the manual and auto
 * sub-editors. GetDataModel then reads the trimmed texts, the URLs and the six image paths. The
 * download URL and logo come from whichever of the manual or auto tabs is selected. Any exception
 * while reading is logged and turns into a null result.
 */
using Editor.Application.Operate.TemplateControls.Common;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Editor.Domain.CommEnum;
using Editor.DalSQLite;
using Editor.Domain.Config;
using Editor.Domain;
using System.Windows.Threading;
using Privonex.shenmaapi.Model;
using static Pro.Custom.Log.MyLog;

namespace Editor.Application.Operate.TemplateControls
{
    /// <summary>
    /// SeniorAndroidDetail.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorAndroidDetail : UserControl
    {
        /// <summary>
        /// Starts as a fresh DBKey from the constructor and is replaced by InitControl; the text
        /// box and image delegates read this field each time they are invoked.
        /// </summary>
        public DBKey mKey;
        public Window mOwner;
        public SeniorAndroidDetail()
        {
            this.mKey = new DBKey();
            InitializeComponent();
        }

        /// <summary>
        /// Must run before the child controls need their key or owner. The delegates capture this
        /// control rather than aKey, so a later change to mKey or mOwner reaches the text boxes and
        /// images.
        /// </summary>
        public void InitControl(DBKey aKey, Window aOwner)
        {
            this.mKey = aKey;
            this.mOwner = aOwner;
            TextBox_Title.GetDBKey = () => { return this.mKey; };
            TextBox_Title.GetOwner = () => { return this.mOwner; };

            TextBox_AppName.GetDBKey = () => { return this.mKey; };
            TextBox_AppName.GetOwner = () => { return this.mOwner; };

            TextBox_AppDescText.GetDBKey = () => { return this.mKey; };
            TextBox_AppDescText.GetOwner = () => { return this.mOwner; };

            TextBox_AppTag1.GetDBKey = () => { return this.mKey; };
            TextBox_AppTag1.GetOwner = () => { return this.mOwner; };

            TextBox_AppTag2.GetDBKey = () => { return this.mKey; };
            TextBox_AppTag2.GetOwner = () => { return this.mOwner; };

            TextBox_AppLongDesc.GetDBKey = () => { return this.mKey; };
            TextBox_AppLongDesc.GetOwner = () => { return this.mOwner; };

            ImageItem_AppImg1.GetDBKey = () => { return this.mKey; };
            ImageItem_AppImg2.GetDBKey = () => { return this.mKey; };
            ImageItem_AppImg3.GetDBKey = () => { return this.mKey; };
            ImageItem_AppImg4.GetDBKey = () => { return this.mKey; };
            ImageItem_AppImg5.GetDBKey = () => { return this.mKey; };
            ImageItem_AppImg6.GetDBKey = () => { return this.mKey; };

            // These sub-controls receive the key and owner values themselves, not delegates, so
            // reassigning mKey afterwards does not reach them.
            UrlItem_ShowUrl.InitControl(aKey, aOwner);
            HttpUrlItem_VisitUrl.InitControl(aKey, aOwner);
            SeniorAndroidManual1.InitControl(aKey, aOwner);
            // The auto sub-editor takes only the key, with no owner window.
            AndroidAuto1.InitControl(aKey);
        }
        
        /// <summary>
        /// Returns a new model on every call, or null if reading any child control throws; callers
        /// must handle the null.
        /// </summary>
        public MSeniorAndroidDetail GetDataModel()
        {
            try
            {
                MSeniorAndroidDetail aModel = new MSeniorAndroidDetail();
                aModel.Title = TextBox_Title.GetTextTrim();

                aModel.AppnameH1 = TextBox_AppName.GetTextTrim();
                aModel.AppdescText = TextBox_AppDescText.GetTextTrim();
                aModel.AppLongDescText = TextBox_AppLongDesc.GetTextTrim();
                aModel.AppTag1 = TextBox_AppTag1.GetTextTrim();
                aModel.AppTag2 = TextBox_AppTag2.GetTextTrim();

                aModel.ShowUrl = UrlItem_ShowUrl.GetUrl();
                aModel.TargetUrl = HttpUrlItem_VisitUrl.GetUrl();

                aModel.Pic1Img = ImageItem_AppImg1.GetImagePath();
                aModel.Pic2Img = ImageItem_AppImg2.GetImagePath();
                aModel.Pic3Img = ImageItem_AppImg3.GetImagePath();
                aModel.Pic4Img = ImageItem_AppImg4.GetImagePath();
                aModel.Pic5Img = ImageItem_AppImg5.GetImagePath();
                aModel.Pic6Img = ImageItem_AppImg6.GetImagePath();

                // The manual sub-editor can return null, in which case the download URL and
                // picture stay unset.
                if (TabItemManual.IsSelected)
                {
                    MSeniorAndroidManual aManual = SeniorAndroidManual1.GetDataModel();
                    if (aManual != null)
                    {
                        aModel.AndroiddownloadUrl = aManual.DownloadUrl;
                        aModel.PicImg = aManual.ImagePath;
                    }
                }

                // The model is used only when both the app and its package were chosen. Otherwise
                // the download URL, logo and AppLibRelations stay unset.
                if (TabItemAuto.IsSelected)
                {
                    MAndroidAuto aManual = AndroidAuto1.GetMAndroidAuto();
                    if (aManual.App != null && aManual.Package != null)
                    {
                        // The package supplies the download link and the app supplies the logo, so
                        // both must be present.
                        aModel.AndroiddownloadUrl = aManual.Package.channelDownUrl;
                        aModel.PicImg = aManual.App.appLogo;

                        // This template has a single app slot, so the one relation always carries
                        // index 1. It is stored as a serialized one-element list, matching the
                        // list format of the multi-app template.
                        AppLibRelation relation = new AppLibRelation
                        {
                            appId = aManual.App.appId,
                            appSourceId = aManual.Package.channelId,
                            index = 1
                        };
                        List<AppLibRelation> aLibModels = new List<AppLibRelation> { relation };
                        aModel.AppLibRelations = JsonHelper.SerializeObject(aLibModels);
                    }
                }
                return aModel;
            }
            catch (Exception ex)
            {
                Log.Print.Error("获取数据出错,请检查", ex);
                return null;
            }
        }
    }
}
