/*
 * Collects a holography template's inputs into an MSeniorHolography model: a title, one picture, a
 * price, two attribute and text pairs, and show, visit and product links. InitControl hands the
 * shared DBKey and owner Window to the child inputs. GetDataModel then reads every child and
 * yields null when any read throws.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.Application.Operate.TemplateControls
{
    /// <summary>
    /// SeniorHolography.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorHolography : UserControl
    {
        /// <summary>
        /// Holds a new DBKey from the constructor until InitControl replaces it; the text box and
        /// image delegates read this field on every call.
        /// </summary>
        public DBKey mKey;
        public Window mOwner;

        #region 构造

        public SeniorHolography()
        {
            mKey = new DBKey();
            this.InitializeComponent();
        }

        #endregion

        #region 初始化

        /// <summary>
        /// Text boxes and the image item read mKey and mOwner through delegates, so later field
        /// changes reach them. The image item gets no owner delegate, and the three URL items
        /// receive aKey and aOwner directly.
        /// </summary>
        public void InitControl(DBKey aKey, Window aOwner)
        {
            mKey = aKey;
            mOwner = aOwner;
            TextBox_Title.GetDBKey = () => { return mKey; };
            TextBox_Title.GetOwner = () => { return mOwner; };
            TextBox_Attribute2.GetDBKey = () => { return mKey; };
            TextBox_Attribute2.GetOwner = () => { return mOwner; };
            TextBox_Text2.GetDBKey = () => { return mKey; };
            TextBox_Text2.GetOwner = () => { return mOwner; };
            TextBox_Attribute3.GetDBKey = () => { return mKey; };
            TextBox_Attribute3.GetOwner = () => { return mOwner; };
            TextBox_Text3.GetDBKey = () => { return mKey; };
            TextBox_Text3.GetOwner = () => { return mOwner; };
            TextBox_Price.GetDBKey = () => { return mKey; };
            TextBox_Price.GetOwner = () => { return mOwner; };
            ImageItem_PicImg.GetDBKey = () => { return mKey; };
            UrlItem_ShowUrl.InitControl(aKey, aOwner);
            HttpUrlItem_VisitUrl.InitControl(aKey, aOwner);
            HttpUrlItem_ProUrl.InitControl(aKey, aOwner);
        }

        #endregion

        #region 数据获取

        /// <summary>
        /// Fields are filled in an order unlike the layout, which is harmless since none depends on
        /// another. One failing getter discards all values and returns null after logging.
        /// </summary>
        public Editor.Domain.EditorDB.MSeniorHolography GetDataModel()
        {
            try
            {
                var iResult = new Editor.Domain.EditorDB.MSeniorHolography();
                iResult.Title = TextBox_Title.Text.Trim();
                iResult.PicImg = ImageItem_PicImg.GetImagePath();
                iResult.ShowUrl = UrlItem_ShowUrl.GetUrl();
                iResult.TargetUrl = HttpUrlItem_VisitUrl.GetUrl();
                iResult.Price = TextBox_Price.GetTextTrim();
                iResult.Attribute2 = TextBox_Attribute2.GetTextTrim();
                iResult.Text2 = TextBox_Text2.GetTextTrim();
                iResult.Attribute3 = TextBox_Attribute3.GetTextTrim();
                iResult.Text3 = TextBox_Text3.GetTextTrim();
                iResult.ProUrl = HttpUrlItem_ProUrl.GetUrl();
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
