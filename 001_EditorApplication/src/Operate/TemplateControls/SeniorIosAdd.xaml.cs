/*
 * Lets the user fill in an MSeniorIos record and builds one from the form. InitControl must run
 * before GetDataModel, because it stores the key and owner window and passes them to the text
 * boxes and child controls. GetDataModel reads the trimmed texts and both URLs. It then takes the
 * download URL and image from whichever of the manual or automatic tabs is selected.
 */
using Editor.Application.Operate.TemplateControls.Common;
using Editor.BLL;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Pro.Common;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.TemplateControls
{
    /// <summary>
    /// SeniorIosAdd.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorIosAdd : UserControl
    {
        /// <summary>
        /// The text boxes' lambdas read this field each time they run, so a later change to it
        /// reaches them. The child controls instead keep the key that was passed into InitControl.
        /// </summary>
        public DBKey mKey = new DBKey();        
        public Window mOwner;

        public SeniorIosAdd()
        {  
            InitializeComponent();
        }

        public void InitControl(DBKey aKey, Window aOwner)
        {
            this.mKey = aKey;
            this.mOwner = aOwner;

            // The lambdas capture the fields mKey and mOwner, not the arguments aKey and aOwner.
            this.TextBox_Title.GetDBKey = () => mKey;
            TextBox_Title.GetOwner = () => mOwner;

            this.TextBox_AppnameH1.GetDBKey = () => mKey;
            TextBox_AppnameH1.GetOwner = () => mOwner;
            this.TextBox_AppdescText.GetDBKey = () => mKey;
            TextBox_AppdescText.GetOwner = () => mOwner;
            UrlItem_ShowUrl.InitControl(aKey, aOwner); ;
            HttpUrlItem_VisitUrl.InitControl(aKey, aOwner); 

            // IosAuto1 receives only the key, not the owner window.
            SeniorIosManual1.InitControl(aKey,aOwner);
            IosAuto1.InitControl(aKey);
        }
                   
        public MSeniorIos GetDataModel()
        {
            try
            {
                MSeniorIos m = new MSeniorIos();
                m.Title = this.TextBox_Title.GetTextTrim();

                m.AppnameH1 = TextBox_AppnameH1.GetTextTrim();
                m.AppdescText = TextBox_AppdescText.GetTextTrim();
                
                m.ShowUrl = UrlItem_ShowUrl.GetUrl();
                m.TargetUrl = HttpUrlItem_VisitUrl.GetUrl();

                // If neither tab is selected, IosdownloadUrl and PicImg keep their defaults. A
                // null manual model also leaves them unset.
                if (TabItemManual.IsSelected)
                {
                    var IosManul = SeniorIosManual1.GetDataModel();

                    if (IosManul != null)
                    {
                        m.IosdownloadUrl = IosManul.DownloadUrl;
                        m.PicImg = IosManul.ImagePath;
                    }
                }

                if (TabItemAuto.IsSelected)
                {
                    var Auto=this.IosAuto1.GetDataModel();

                    // Both the model and its App must be non-null. Otherwise the automatic tab
                    // contributes nothing, not even AppLibRelations.
                    if(Auto!=null&&Auto.App!=null)
                    {
                        m.IosdownloadUrl = Auto.App.downloadUrl;
                        m.PicImg = Auto.App.appLogo;

                    
                        var r = new Privonex.shenmaapi.Model.AppLibRelation();
                        r.appId = Auto.App.appId;
                        r.iosSourceId = Auto.AppSourceID;
                        // The single relation gets index 1 and is wrapped in a one-element list
                        // before being serialized into the string property.
                        r.index = 1;
                        m.AppLibRelations = MyJson.SerializeObjectIgnoreNull(new System.Collections.Generic.List<Privonex.shenmaapi.Model.AppLibRelation>() { r });
                    }
 
                }
 

                return m;
            }
            catch (Exception ex)
            {
                // Any exception is logged under error code 21500 and null is returned, so callers
                // must check the result before using it.
                Pro.Custom.Log.MyLog.Log.Print.Error(Strings.GetErrorInfo(21500),ex);
                return null;
            }
        }
    }
}
