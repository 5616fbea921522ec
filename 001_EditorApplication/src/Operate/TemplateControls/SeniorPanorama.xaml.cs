/*
 * Reads a panorama template's title, description, picture, and show and visit links into an
 * MSeniorPanorama model. InitControl passes the shared DBKey and owner Window to the child inputs,
 * and GetDataModel collects their values, returning null if any read throws.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.Application.Operate.TemplateControls
{
    /// <summary>
    /// SeniorPanorama.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorPanorama : UserControl
    {
        public DBKey mKey;
        public Window mOwner;

        #region 构造

        public SeniorPanorama()
        {
            mKey = new DBKey();
            this.InitializeComponent();
        }

        #endregion

        #region 初始化

        /// <summary>
        /// Text boxes get delegates over the fields, so they see later changes to mKey or mOwner.
        /// The image gets only a key delegate, and the two URL items are handed aKey and aOwner
        /// directly.
        /// </summary>
        public void InitControl(DBKey aKey, Window aOwner)
        {
            mKey = aKey;
            mOwner = aOwner;
            TextBox_Title.GetDBKey = () => { return mKey; };
            TextBox_Title.GetOwner = () => { return mOwner; };
            TextBox_DescText.GetDBKey = () => { return mKey; };
            TextBox_DescText.GetOwner = () => { return mOwner; };
            ImageItem_PicImg.GetDBKey = () => { return mKey; };
            UrlItem_ShowUrl.InitControl(aKey, aOwner);
            HttpUrlItem_VisitUrl.InitControl(aKey, aOwner);
        }

        #endregion

        #region 数据获取

        /// <summary>
        /// Title uses Text.Trim() rather than GetTextTrim(); a caught exception is logged and
        /// yields null.
        /// </summary>
        public Editor.Domain.EditorDB.MSeniorPanorama GetDataModel()
        {
            try
            {
                var iResult = new Editor.Domain.EditorDB.MSeniorPanorama();
                iResult.Title = TextBox_Title.Text.Trim();
                iResult.DescText = TextBox_DescText.GetTextTrim();
                iResult.PicImg = ImageItem_PicImg.GetImagePath();
                iResult.ShowUrl = UrlItem_ShowUrl.GetUrl();
                iResult.TargetUrl = HttpUrlItem_VisitUrl.GetUrl();
                return iResult;
            }
            catch (Exception ex)
            {
                AppLogging.LoggerHost.Log.Print.Error("Load Data Error!", ex);
                return null;
            }
        }

        #endregion
    }
}
