/*
 * Edits a goods-window block made of one title, a show URL, a target URL and four goods slots,
 * each with a title, description, URL and picture. InitControl stores the database key and owner
 * window in the public fields and hands them on to the child controls. GetDataModel reads each
 * child wired in InitControl into a new MSeniorGoodsWindow. If any getter throws, it logs the
 * error and returns null instead.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;

namespace Editor.Application.Operate.TemplateControls
{
    /// <summary>
    /// SeniorControls_GoodsWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorGoodsWindow : UserControl
    {
        public SeniorGoodsWindow()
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
            // The lambdas below read these fields at call time, not when they are created. The
            // text boxes therefore see any later reassignment of mKey or mOwner.
            this.mKey = aKey;
            this.mOwner = aOwner;

            // Each text box gets two delegates instead of fixed values, so it asks this control
            // for the current key and owner whenever it needs them.
            this.TextBox_Title.GetDBKey = new Func<DBKey>(() => { return mKey; });
            this.TextBox_Title.GetOwner = new Func<Window>(() => { return mOwner; });
            this.TextBox_Title1Text.GetDBKey = new Func<DBKey>(() => { return mKey; });
            this.TextBox_Title1Text.GetOwner = new Func<Window>(() => { return mOwner; });
            this.TextBox_Title2Text.GetDBKey = new Func<DBKey>(() => { return mKey; });
            this.TextBox_Title2Text.GetOwner = new Func<Window>(() => { return mOwner; });
            this.TextBox_Title3Text.GetDBKey = new Func<DBKey>(() => { return mKey; });
            this.TextBox_Title3Text.GetOwner = new Func<Window>(() => { return mOwner; });
            this.TextBox_Title4Text.GetDBKey = new Func<DBKey>(() => { return mKey; });
            this.TextBox_Title4Text.GetOwner = new Func<Window>(() => { return mOwner; });
            this.TextBox_Desc1Text.GetDBKey = new Func<DBKey>(() => { return mKey; });
            this.TextBox_Desc1Text.GetOwner = new Func<Window>(() => { return mOwner; });
            this.TextBox_Desc2Text.GetDBKey = new Func<DBKey>(() => { return mKey; });
            this.TextBox_Desc2Text.GetOwner = new Func<Window>(() => { return mOwner; });
            this.TextBox_Desc3Text.GetDBKey = new Func<DBKey>(() => { return mKey; });
            this.TextBox_Desc3Text.GetOwner = new Func<Window>(() => { return mOwner; });
            this.TextBox_Desc4Text.GetDBKey = new Func<DBKey>(() => { return mKey; });
            this.TextBox_Desc4Text.GetOwner = new Func<Window>(() => { return mOwner; });

            // The image items get only a key delegate and are given no owner.
            this.ImageItem_PicImg1.GetDBKey = new Func<DBKey>(() => { return mKey; });
            this.ImageItem_PicImg2.GetDBKey = new Func<DBKey>(() => { return mKey; });
            this.ImageItem_PicImg3.GetDBKey = new Func<DBKey>(() => { return mKey; });
            this.ImageItem_PicImg4.GetDBKey = new Func<DBKey>(() => { return mKey; });

            // URL items receive aKey and aOwner once, through their own InitControl. Reassigning
            // mKey or mOwner later does not reach them the way it reaches the text boxes.
            this.UrlItem_ShowUrl.InitControl(aKey, aOwner);
            this.HttpUrlItem_VisitUrl.InitControl(aKey, aOwner);

            this.TextBox_Url1.InitControl(aKey, aOwner);
            this.TextBox_Url2.InitControl(aKey, aOwner);
            this.TextBox_Url3.InitControl(aKey, aOwner);
            this.TextBox_Url4.InitControl(aKey, aOwner);
        }

        /// <summary>
        /// 获取数据模型
        /// </summary>
        /// <returns></returns>
        public MSeniorGoodsWindow GetDataModel()
        {
            // An exception from any child getter stops the whole read. The partly filled model is
            // dropped, the error is logged and null is returned, so callers must check for null.
            try
            {
                MSeniorGoodsWindow aModel = new MSeniorGoodsWindow();
                aModel.Title = this.TextBox_Title.GetTextTrim();
                aModel.ShowUrl = this.UrlItem_ShowUrl.GetUrl();
                aModel.TargetUrl = this.HttpUrlItem_VisitUrl.GetUrl();

                // Slots 1 to 4 line up by number suffix: for example, TextBox_Title2Text,
                // TextBox_Desc2Text, TextBox_Url2 and ImageItem_PicImg2 all fill the Goods2
                // fields.
                aModel.Goods1Title = this.TextBox_Title1Text.GetTextTrim();
                aModel.Goods2Title = this.TextBox_Title2Text.GetTextTrim();
                aModel.Goods3Title = this.TextBox_Title3Text.GetTextTrim();
                aModel.Goods4Title = this.TextBox_Title4Text.GetTextTrim();

                aModel.Goods1Text = this.TextBox_Desc1Text.GetTextTrim();
                aModel.Goods2Text = this.TextBox_Desc2Text.GetTextTrim();
                aModel.Goods3Text = this.TextBox_Desc3Text.GetTextTrim();
                aModel.Goods4Text = this.TextBox_Desc4Text.GetTextTrim();

                aModel.Goods1Url = this.TextBox_Url1.GetUrl();
                aModel.Goods2Url = this.TextBox_Url2.GetUrl();
                aModel.Goods3Url = this.TextBox_Url3.GetUrl();
                aModel.Goods4Url = this.TextBox_Url4.GetUrl();

                // Each picture is stored as the path string its image item returns.
                aModel.Goods1Pic = this.ImageItem_PicImg1.GetImagePath();
                aModel.Goods2Pic = this.ImageItem_PicImg2.GetImagePath();
                aModel.Goods3Pic = this.ImageItem_PicImg3.GetImagePath();
                aModel.Goods4Pic = this.ImageItem_PicImg4.GetImagePath();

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
