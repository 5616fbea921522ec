/*
 * Gathers the fields of a two-article detail template into an MSeniorArticleDetail model.
 * InitControl stores the record key and owner window and wires them into the children. Text boxes
 * get both as lambdas that read the current fields, the two image items get only the key, and the
 * four URL controls receive key and owner directly. GetDataModel reads trimmed texts, URLs and
 * image paths into the model. It logs and returns null if any read throws.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.Application.Operate.TemplateControls
{
    /// <summary>
    /// SeniorArticleDetail.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorArticleDetail : UserControl
    {
        /// <summary>
        /// Record key read at call time by the text box and image lambdas, so reassigning it
        /// redirects those children.
        /// </summary>
        public DBKey mKey = new DBKey();
        public Window mOwner;
        public SeniorArticleDetail()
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

            // Each text box gets a matching pair of key and owner lambdas; a box given only one
            // would not see the other value from this control.
            this.TextBox_Title.GetDBKey = () => { return mKey; };
            this.TextBox_Title.GetOwner = () => { return this.mOwner; };
            this.TextBox_Title1Text.GetDBKey = () => { return mKey; };
            this.TextBox_Title1Text.GetOwner = () => { return this.mOwner; };
            this.TextBox_Title2Text.GetDBKey = () => { return mKey; };
            this.TextBox_Title2Text.GetOwner = () => { return this.mOwner; };

            this.TextBox_Desc.GetDBKey = () => { return mKey; };
            this.TextBox_Desc.GetOwner = () => { return this.mOwner; };
            this.TextBox_Desc1Text.GetDBKey = () => { return mKey; };
            this.TextBox_Desc1Text.GetOwner = () => { return this.mOwner; };
            this.TextBox_Desc2Text.GetDBKey = () => { return mKey; };
            this.TextBox_Desc2Text.GetOwner = () => { return this.mOwner; };

            // The image items get only a key lambda; no owner is given to them here.
            this.ImageItem_PicImg1.GetDBKey = () => { return mKey; };
            this.ImageItem_PicImg2.GetDBKey = () => { return mKey; };

            // Show, visit and both article URLs take key and owner by value, so later changes to
            // mKey or mOwner do not reach them.
            this.UrlItem_ShowUrl.InitControl(aKey, aOwner);
            this.HttpUrlItem_VisitUrl.InitControl(aKey, aOwner);
            this.TextBox_Url1.InitControl(aKey, aOwner);
            this.TextBox_Url2.InitControl(aKey, aOwner);
        }

        /// <summary>
        /// No field is checked here; empty inputs pass through as whatever the children return, and
        /// a null result means a read threw.
        /// </summary>
        public MSeniorArticleDetail GetDataModel()
        {
            try
            {
                MSeniorArticleDetail model = new MSeniorArticleDetail();

                model.Title = this.TextBox_Title.GetTextTrim();
                model.DescText = this.TextBox_Desc.GetTextTrim();
                model.ShowUrl = this.UrlItem_ShowUrl.GetUrl();
                model.TargetUrl = this.HttpUrlItem_VisitUrl.GetUrl();

                model.Article1Title = this.TextBox_Title1Text.GetTextTrim();
                model.Article2Title = this.TextBox_Title2Text.GetTextTrim();

                model.Article1Text = this.TextBox_Desc1Text.GetTextTrim();
                model.Article2Text = this.TextBox_Desc2Text.GetTextTrim();


                model.Article1Url = this.TextBox_Url1.GetUrl();
                model.Article2Url = this.TextBox_Url2.GetUrl();

                model.Article1Pic = this.ImageItem_PicImg1.GetImagePath();
                model.Article2Pic = this.ImageItem_PicImg2.GetImagePath();

                return model;
            }
            catch (Exception ex)
            {
                // The error is logged and null returned, so a partly built model is never handed
                // back.
                Pro.Custom.Log.MyLog.Log.Print.Error("保存物料详细信息异常:", ex);
                return null;
            }
        }
    }
}
