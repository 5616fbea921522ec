/*
 * Gathers a card template's inputs into an MSeniorCard model: a title, a description, show and
 * visit links, and two products, each with a title, description, price, link and picture.
 * InitControl hands the shared DBKey and owner Window to the child inputs. Text boxes and images
 * reach them through delegates over the mKey and mOwner fields, while the URL items receive them
 * as arguments. GetDataModel then reads every child and returns null if any read throws.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Editor.Domain.Common;

namespace Editor.Application.Operate.TemplateControls
{
    /// <summary>
    /// SeniorCard.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorCard : UserControl
    {
        /// <summary>
        /// Holds a fresh DBKey from the constructor until InitControl replaces it; the text box and
        /// image delegates read this field each time they run.
        /// </summary>
        public DBKey mKey;
        public Window mOwner;

        #region 构造

        public SeniorCard()
        {
            mKey = new DBKey();
            this.InitializeComponent();
        }

        #endregion

        #region 初始化

        /// <summary>
        /// The lambdas capture this instance, not the argument values, so if mKey or mOwner is
        /// reassigned later the text boxes and images see the new values, whereas the four URL
        /// items are handed aKey and aOwner once, here.
        /// </summary>
        public void InitControl(DBKey aKey, Window aOwner)
        {
            mKey = aKey;
            mOwner = aOwner;
            TextBox_Title.GetDBKey = () => { return mKey; };
            TextBox_Title.GetOwner = () => { return mOwner; };
            TextBox_DescText.GetDBKey = () => { return mKey; };
            TextBox_DescText.GetOwner = () => { return mOwner; };
            TextBox_ProTitle1.GetDBKey = () => { return mKey; };
            TextBox_ProTitle1.GetOwner = () => { return mOwner; };
            TextBox_ProDesc1.GetDBKey = () => { return mKey; };
            TextBox_ProDesc1.GetOwner = () => { return mOwner; };
            TextBox_ProPrice1.GetDBKey = () => { return mKey; };
            TextBox_ProPrice1.GetOwner = () => { return mOwner; };
            TextBox_ProTitle2.GetDBKey = () => { return mKey; };
            TextBox_ProTitle2.GetOwner = () => { return mOwner; };
            TextBox_ProDesc2.GetDBKey = () => { return mKey; };
            TextBox_ProDesc2.GetOwner = () => { return mOwner; };
            TextBox_ProPrice2.GetDBKey = () => { return mKey; };
            TextBox_ProPrice2.GetOwner = () => { return mOwner; };
            // The two image items get only a key delegate; no owner is wired to them.
            ImageItem_ProPicImg1.GetDBKey = () => { return mKey; };
            ImageItem_ProPicImg2.GetDBKey = () => { return mKey; };
            UrlItem_ShowUrl.InitControl(aKey, aOwner);
            HttpUrlItem_VisitUrl.InitControl(aKey, aOwner);
            HttpUrlItem_ProUrl1.InitControl(aKey, aOwner);
            HttpUrlItem_ProUrl2.InitControl(aKey, aOwner);
        }

        #endregion

        #region 数据获取

        /// <summary>
        /// Title is read via Text.Trim() while the other text boxes use GetTextTrim(). Any
        /// exception from a child getter is logged and turns the whole result into null, so callers
        /// must check for null.
        /// </summary>
        public Editor.Domain.EditorDB.MSeniorCard GetDataModel()
        {
            try
            {
                var iResult = new Editor.Domain.EditorDB.MSeniorCard();
                iResult.Title = TextBox_Title.Text.Trim();
                iResult.DescText = TextBox_DescText.GetTextTrim();
                iResult.ShowUrl = UrlItem_ShowUrl.GetUrl();
                iResult.TargetUrl = HttpUrlItem_VisitUrl.GetUrl();
                iResult.ProTitle1 = TextBox_ProTitle1.GetTextTrim();
                iResult.ProDesc1 = TextBox_ProDesc1.GetTextTrim();
                iResult.ProPrice1 = TextBox_ProPrice1.GetTextTrim();
                iResult.ProUrl1 = HttpUrlItem_ProUrl1.GetUrl();
                iResult.ProTitle2 = TextBox_ProTitle2.GetTextTrim();
                iResult.ProDesc2 = TextBox_ProDesc2.GetTextTrim();
                iResult.ProPrice2 = TextBox_ProPrice2.GetTextTrim();
                iResult.ProUrl2 = HttpUrlItem_ProUrl2.GetUrl();
                iResult.ProPicImg1 = ImageItem_ProPicImg1.GetImagePath();
                iResult.ProPicImg2 = ImageItem_ProPicImg2.GetImagePath();
                return iResult;
            }
            catch(Exception ex)
            {
                AppLogging.LoggerHost.Log.Print.Error("Load Data Error!", ex);
                return null;
            }
        }

        #endregion
    }
}
