/*
 * Builds a data model from a WPF form holding a title, show and visit URLs, and two product
 * entries, each with title, description, two H fields, price, URL and picture. InitControl must
 * run first: it stores the ad-position key and owner window in fields and gives each child control
 * a getter for them, or passes them on directly. GetDataModel then reads every child control into
 * one MSeniorGoodsCardSlogan, or returns null after logging if any read throws.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.Application.Operate.TemplateControls
{
    /// <summary>
    /// SeniorGoodsCardSlogan.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorGoodsCardSlogan : UserControl
    {
        /// <summary>
        /// Starts as an empty DBKey so the getter lambdas have something to return before
        /// InitControl runs; InitControl replaces it.
        /// </summary>
        public DBKey mKey = new DBKey();
        public Window mOwner;
        public SeniorGoodsCardSlogan()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加载页面控件时初始化控件的值
        /// </summary>
        /// <param name="aKey">广告位置主key</param>
        /// <param name="aOwner">本窗口的Owner</param>
        public void InitControl(DBKey aKey,Window aOwner)
        {
            // Both fields are set before the lambdas are wired. The lambdas read the fields on
            // each call, so a later change to mKey or mOwner reaches every text box and image
            // item.
            mKey = aKey;
            mOwner = aOwner;
            TextBox_Title.GetDBKey = () => mKey;
            TextBox_Title.GetOwner = () => mOwner;
            TextBox_ProTitle1.GetDBKey = () => mKey;
            TextBox_ProTitle1.GetOwner = () => mOwner;
            TextBox_ProDesc1.GetDBKey = () => mKey;
            TextBox_ProDesc1.GetOwner = () => mOwner;
            TextBox_ProH11.GetDBKey = () => mKey;
            TextBox_ProH11.GetOwner = () => mOwner;
            TextBox_ProH12.GetDBKey = () => mKey;
            TextBox_ProH12.GetOwner = () => mOwner;
            TextBox_ProPrice1.GetDBKey = () => mKey;
            TextBox_ProPrice1.GetOwner = () => mOwner;
            // URL items are given aKey and aOwner as they are now, not through a getter, so a
            // later change to mKey does not reach them.
            HttpUrlItem_ProUrl1.InitControl(aKey, aOwner);
            // Image items get only a key getter and no owner getter.
            ImageItem_PicImg1.GetDBKey = () => mKey;
            TextBox_ProTitle2.GetDBKey = () => mKey;
            TextBox_ProTitle2.GetOwner = () => mOwner;
            TextBox_ProDesc2.GetDBKey = () => mKey;
            TextBox_ProDesc2.GetOwner = () => mOwner;
            TextBox_ProH21.GetDBKey = () => mKey;
            TextBox_ProH21.GetOwner = () => mOwner;
            TextBox_ProH22.GetDBKey = () => mKey;
            TextBox_ProH22.GetOwner = () => mOwner;
            TextBox_ProPrice2.GetDBKey = () => mKey;
            TextBox_ProPrice2.GetOwner = () => mOwner;
            HttpUrlItem_ProUrl2.InitControl(aKey, aOwner);
            ImageItem_PicImg2.GetDBKey = () => mKey;
            UrlItem_ShowUrl.InitControl(aKey, aOwner);
            HttpUrlItem_VisitUrl.InitControl(aKey, aOwner);

        }

        /// <summary>
        /// 获取页面表单上的数据
        /// </summary>
        public MSeniorGoodsCardSlogan GetDataModel()
        {
            // Any exception from a child control aborts the whole read. The caller gets null,
            // never a partly filled model, so it must check for null.
            try
            {
                MSeniorGoodsCardSlogan mModel = new MSeniorGoodsCardSlogan();
                // Only the title is read through Text.Trim(); every other text box goes through
                // GetTextTrim().
                mModel.Title = TextBox_Title.Text.Trim();
                mModel.ShowUrl = UrlItem_ShowUrl.GetUrl();
                mModel.TargetUrl = HttpUrlItem_VisitUrl.GetUrl();
                mModel.ProTitle1 = TextBox_ProTitle1.GetTextTrim();
                mModel.ProDesc1 = TextBox_ProDesc1.GetTextTrim();
                mModel.ProH11 = TextBox_ProH11.GetTextTrim();
                mModel.ProH12 = TextBox_ProH12.GetTextTrim();
                mModel.ProPrice1 = TextBox_ProPrice1.GetTextTrim();
                mModel.ProUrl1 = HttpUrlItem_ProUrl1.GetUrl();
                mModel.ProTitle2 = TextBox_ProTitle2.GetTextTrim();
                mModel.ProDesc2 = TextBox_ProDesc2.GetTextTrim();
                mModel.ProH21 = TextBox_ProH21.GetTextTrim();
                mModel.ProH22 = TextBox_ProH22.GetTextTrim();
                mModel.ProPrice2 = TextBox_ProPrice2.GetTextTrim();
                mModel.ProUrl2 = HttpUrlItem_ProUrl2.GetUrl();
                mModel.ProPicImg1 = ImageItem_PicImg1.GetImagePath();
                mModel.ProPicImg2 = ImageItem_PicImg2.GetImagePath();
                return mModel;
            }
            catch (Exception ex)
            {
                // The failure is logged and swallowed here, so it is not rethrown to the caller.
                Pro.Custom.Log.MyLog.Log.Print.Error("GetDataModel error", ex);
                return null;
            }
        }
    }
}
