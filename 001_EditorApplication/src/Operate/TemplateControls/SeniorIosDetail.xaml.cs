/*
 * Builds an MSeniorIosDetail record from a form with a title, an app name, short and long
 * descriptions, two tags, six images and two URLs. InitControl must run before GetDataModel,
 * because it stores the key and owner window and hands them to each input control. GetDataModel
 * reads every field. It then fills the download URL and icon image from the selected manual or
 * automatic tab, and in the automatic case also adds a serialized app-library relation.
 */
using Editor.Application.Operate.TemplateControls.Common;
using Editor.BLL;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Privonex.shenmaapi.Model;

namespace Editor.Application.Operate.TemplateControls
{
    /// <summary>
    /// SeniorIosDetail.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorIosDetail : UserControl
    {
        /// <summary>
        /// The input controls' lambdas read this field whenever they run, so reassigning it later
        /// changes what they see. The URL, manual and automatic child controls keep the aKey they
        /// were given instead.
        /// </summary>
        public DBKey mKey = new DBKey();
        public Window mOwner;

        public SeniorIosDetail()
        {  
            InitializeComponent();
        }

        public void InitControl(DBKey aKey, Window aOwner)
        {
            this.mKey = aKey;
            this.mOwner = aOwner;

            // The lambdas capture the fields, not the arguments, so they follow any later change
            // to mKey or mOwner.
            this.TextBox_Title.GetDBKey = () => mKey;
            TextBox_Title.GetOwner = () => mOwner;
            
            this.TextBox_AppName.GetDBKey =() =>  mKey;
            TextBox_AppName.GetOwner =() =>  mOwner;
            this.TextBox_AppDescText.GetDBKey = () => mKey;
            TextBox_AppDescText.GetOwner =() =>  mOwner;
            this.TextBox_AppTag1.GetDBKey =() =>  mKey;
            TextBox_AppTag1.GetOwner =() =>  mOwner;
            this.TextBox_AppTag2.GetDBKey =() =>  mKey;
            TextBox_AppTag2.GetOwner =() =>  mOwner;
            this.TextBox_AppLongDesc.GetDBKey =() =>  mKey;
            TextBox_AppLongDesc.GetOwner =() =>  mOwner;

            // The six image items receive only the key; unlike the text boxes, they are given no
            // owner window.
            this.ImageItem_AppImg1.GetDBKey=() =>  mKey;
            this.ImageItem_AppImg2.GetDBKey=() =>  mKey;
            this.ImageItem_AppImg3.GetDBKey=() =>  mKey;
            this.ImageItem_AppImg4.GetDBKey=() =>  mKey;
            this.ImageItem_AppImg5.GetDBKey=() =>  mKey;
            this.ImageItem_AppImg6.GetDBKey=() =>  mKey;
            

            UrlItem_ShowUrl.InitControl(aKey, aOwner); 
            HttpUrlItem_VisitUrl.InitControl(aKey, aOwner); 

            SeniorIosManual1.InitControl(aKey, aOwner);
            // IosAuto1 takes only the key.
            IosAuto1.InitControl(aKey);
        }
            
        public MSeniorIosDetail GetDataModel()
        {
            try
            {
                MSeniorIosDetail m = new MSeniorIosDetail();
                m.Title = this.TextBox_Title.GetTextTrim();

                m.AppnameH1 = TextBox_AppName.GetTextTrim();
                m.AppdescText = TextBox_AppDescText.GetTextTrim();
                m.AppLongDescText = TextBox_AppLongDesc.GetTextTrim();
                
                m.AppTag1 = TextBox_AppTag1.GetTextTrim();
                m.AppTag2 = TextBox_AppTag2.GetTextTrim();
                    
                m.ShowUrl = UrlItem_ShowUrl.GetUrl();
                m.TargetUrl = HttpUrlItem_VisitUrl.GetUrl();

                // Each image slot maps to the property with the same number, so ImageItem_AppImg1
                // feeds Pic1Img and ImageItem_AppImg6 feeds Pic6Img.
                m.Pic1Img = ImageItem_AppImg1.GetImagePath();
                m.Pic2Img = ImageItem_AppImg2.GetImagePath();
                m.Pic3Img = ImageItem_AppImg3.GetImagePath();
                m.Pic4Img = ImageItem_AppImg4.GetImagePath();
                m.Pic5Img = ImageItem_AppImg5.GetImagePath();
                m.Pic6Img = ImageItem_AppImg6.GetImagePath();


                // When neither tab is selected, IosdownloadUrl, PicImg and AppLibRelations stay at
                // their defaults. A null manual model likewise leaves the first two unset.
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
                    var Auto=IosAuto1.GetDataModel();
                    // Nothing from the automatic tab is stored unless both the model and its App
                    // are present.
                    if(Auto!=null&&Auto.App!=null)
                    {
                        m.IosdownloadUrl = Auto.App.downloadUrl;
                        m.PicImg = Auto.App.appLogo;
                        // Exactly one relation is built, with index 1, and it is stored as a
                        // serialized one-element list.
                        var r = new AppLibRelation();
                        r.appId = Auto.App.appId;
                        r.iosSourceId = Auto.AppSourceID;
                        r.index = 1;
                        
                        m.AppLibRelations = JsonHelper.SerializeObject(new List<AppLibRelation>() { r });
                    }
 
                }
 

                return m;
            }
            catch (Exception ex)
            {
                // Any exception is logged under error code 21500 and null is returned, so callers
                // must handle a null model.
                Pro.Custom.Log.MyLog.Log.Print.Error(Strings.GetErrorInfo(21500),ex);
                return null;
            }
        }

    }
}
