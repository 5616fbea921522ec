/*
 * Edits an image-link block made of a title, a description and a picture, a show URL and a target
 * URL, plus two sub-links, each a text paired with a URL. InitControl stores the database key and
 * owner and passes them to the children. GetDataModel collects the trimmed texts, the image path
 * and the URLs into a new MSeniorImgLink. If a getter throws, it logs the error and returns null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;

namespace Editor.Application.Operate.TemplateControls
{
    /// <summary>
    /// SeniorControls_ImgLink.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorImgLink : UserControl
    {
        public SeniorImgLink()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 当前小程序数据库链接Key
        /// </summary>
        public DBKey mKey = new DBKey();
        /// <summary>
        /// 宿主窗体
        /// </summary>
        public Window mOwner = null;

        /// <summary>
        /// 初始化控件
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aOwner"></param>
        public void InitControl(DBKey aKey, Window aOwner)
        {
            this.mKey = aKey;
            this.mOwner = aOwner;

            // The delegates read mKey and mOwner each time they are called, so later changes to
            // the fields reach these text boxes.
            this.TextBox_Title.GetDBKey = new Func<DBKey>(() => { return mKey; });
            this.TextBox_Title.GetOwner = new Func<Window>(() => { return mOwner; });
            this.TextBox_DescText.GetDBKey = new Func<DBKey>(() => { return mKey; });
            this.TextBox_DescText.GetOwner = new Func<Window>(() => { return mOwner; });
            this.TextBox_SubpathText1.GetDBKey = new Func<DBKey>(() => { return mKey; });
            this.TextBox_SubpathText1.GetOwner = new Func<Window>(() => { return mOwner; });
            this.TextBox_SubpathText2.GetDBKey = new Func<DBKey>(() => { return mKey; });
            this.TextBox_SubpathText2.GetOwner = new Func<Window>(() => { return mOwner; });

            // The image item gets only the key delegate. The four URL items get aKey and aOwner
            // directly, so later changes to the fields do not reach them.
            this.ImageItem_PicImg.GetDBKey = new Func<DBKey>(() => { return mKey; });
            this.HttpUrlItem_VisitUrl.InitControl(aKey, aOwner);
            this.HttpUrlItem_VisitUrl1.InitControl(aKey, aOwner);
            this.HttpUrlItem_VisitUrl2.InitControl(aKey, aOwner);
            this.UrlItem_ShowUrl.InitControl(aKey, aOwner);
        }

        /// <summary>
        /// 获取数据模型
        /// </summary>
        /// <returns></returns>
        public MSeniorImgLink GetDataModel()
        {
            // Any exception drops the partly built model, so callers get null and must check for
            // it before use.
            try
            {
                MSeniorImgLink aModel = new MSeniorImgLink();
                aModel.Title = this.TextBox_Title.GetTextTrim();
                aModel.DescText = this.TextBox_DescText.GetTextTrim();
                aModel.PicImg = this.ImageItem_PicImg.GetImagePath();
                aModel.ShowUrl = this.UrlItem_ShowUrl.GetUrl();
                aModel.TargetUrl = this.HttpUrlItem_VisitUrl.GetUrl();
                // Sub-links pair by suffix: SubpathText1 goes with HttpUrlItem_VisitUrl1 and
                // SubpathText2 with HttpUrlItem_VisitUrl2. The unsuffixed HttpUrlItem_VisitUrl
                // fills TargetUrl.
                aModel.SubpathText1 = this.TextBox_SubpathText1.GetTextTrim();
                aModel.SubpathUrl1 = this.HttpUrlItem_VisitUrl1.GetUrl();
                aModel.SubpathText2 = this.TextBox_SubpathText2.GetTextTrim();
                aModel.SubpathUrl2 = this.HttpUrlItem_VisitUrl2.GetUrl();

                return aModel;
            }
            catch (Exception aex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error($"数据获取发生错误", aex);
                return null;
            }
        }
    }
}
