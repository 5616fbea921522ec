/*
 * Builds an Android download-landing ad model from a WPF form. InitControl must run before use: it
 * stores the key and owner window and passes them to the child text boxes through lambdas and to
 * the URL, manual and automatic sub-controls. GetDataModel then reads the trimmed texts and URLs,
 * and takes the download URL and image from whichever of the manual or automatic tabs is selected.
 */
using Editor.Domain.EditorDB;
using Pro.Common;
using System;
using System.Windows;
using System.Windows.Controls;
using Editor.Domain.Common;
using Editor.Application.Operate.TemplateControls.Common;
using Privonex.shenmaapi.Model;
using static Pro.Custom.Log.MyLog;

namespace Editor.Application.Operate.TemplateControls
{
    /// <summary>
    /// SeniorAndroidAdd.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorAndroidAdd : UserControl
    {
        public DBKey mKey;
        public Window mOwner;
        public SeniorAndroidAdd()
        {
            // A default key keeps mKey non-null until InitControl replaces it.
            mKey = new DBKey();
            InitializeComponent();
        }

        public void InitControl(DBKey aKey, Window aOwner)
        {
            mKey = aKey;
            mOwner = aOwner;
            // The lambdas read the fields when called, so the text boxes always see the current
            // mKey and mOwner, not the values at this moment.
            this.TextBox_Title.GetDBKey = () => { return this.mKey; };
            this.TextBox_Title.GetOwner = () => { return this.mOwner; };
            this.TextBox_AppnameH1.GetDBKey = () => { return this.mKey; };
            this.TextBox_AppnameH1.GetOwner = () => { return this.mOwner; };
            this.TextBox_AppdescText.GetDBKey = () => { return this.mKey; };
            this.TextBox_AppdescText.GetOwner = () => { return this.mOwner; };
            UrlItem_ShowUrl.InitControl(aKey, aOwner);
            HttpUrlItem_VisitUrl.InitControl(aKey, aOwner);
            SeniorAndroidManual1.InitControl(aKey, aOwner);
            // Unlike the other sub-controls, the automatic one receives only the key.
            AndroidAuto1.InitControl(aKey);
        }

        /// <summary>
        /// 获取数据模型
        /// </summary>
        /// <returns></returns>
        public MSeniorAndroid GetDataModel()
        {
            try
            {
                MSeniorAndroid lModel = new MSeniorAndroid();
                lModel.Title = this.TextBox_Title.GetTextTrim();
                lModel.AppnameH1 = this.TextBox_AppnameH1.GetTextTrim();
                lModel.AppdescText = this.TextBox_AppdescText.GetTextTrim();
                lModel.ShowUrl = this.UrlItem_ShowUrl.GetUrl();
                lModel.TargetUrl = this.HttpUrlItem_VisitUrl.GetUrl();
                // If neither tab is selected, AndroiddownloadUrl and PicImg stay unset.
                if(this.TabItemManual.IsSelected)
                {
                    MSeniorAndroidManual lMSeniorAndroidManual = SeniorAndroidManual1.GetDataModel();
                    if(lMSeniorAndroidManual != null)
                    {
                        lModel.AndroiddownloadUrl = lMSeniorAndroidManual.DownloadUrl;
                        lModel.PicImg = lMSeniorAndroidManual.ImagePath;
                    }
                }
                if(this.TabItemAuto.IsSelected)
                {
                    MAndroidAuto lMAndroidAuto = this.AndroidAuto1.GetData();
                    // Both App and Package must be present; otherwise the download fields and
                    // AppLibRelations are left unset. A null lMAndroidAuto would throw here and
                    // end in the catch below.
                    if(lMAndroidAuto.App != null && lMAndroidAuto.Package != null)
                    {
                        lModel.AndroiddownloadUrl = lMAndroidAuto.Package.channelDownUrl;
                        lModel.PicImg = lMAndroidAuto.App.appLogo;
                        // The relation list holds exactly one entry, with index 1, pointing at the
                        // package's channel; it is stored as JSON with null members omitted.
                        AppLibRelation lAppLibRelation = new AppLibRelation();
                        lAppLibRelation.appSourceId = lMAndroidAuto.Package.channelId;
                        lAppLibRelation.index = 1;
                        var lAppLibRelations = new System.Collections.Generic.List<AppLibRelation> { lAppLibRelation };
                        lModel.AppLibRelations =MyJson.SerializeObjectIgnoreNull(lAppLibRelations);
                    }

                }

                return lModel;
            }
            catch (Exception ex)
            {
                // Any failure is logged and yields null, so callers must check the result before
                // using it.
                Log.Print.Error("编辑器\\双端下载落地\\GetDataModel", ex);
                return null;
            }
        }
    }
}
