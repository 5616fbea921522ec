/*
 * Edits an MSeniorGoodsCardSubChain template: a card title, display and target URLs, and two
 * product groups. Each group holds a title, the ProH/ProText box pairs, a price, a link and an
 * image. The host calls InitControl to give each child editor the DBKey and owner window; text
 * boxes and images receive delegates, while URL items receive the values directly. GetDataModel
 * copies every child into a new model. Boxes with suffix 1x fill the first product's fields and 2x
 * the second's. The method returns null after logging if a read throws.
 */
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;

namespace Editor.Application.Operate.TemplateControls
{
    /// <summary>
    /// SeniorGoodsCardSubChain.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorGoodsCardSubChain : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Read lazily through the delegates set in InitControl, so text boxes and image items
        /// always see its current value.
        /// </summary>
        public DBKey mKey;
        public System.Windows.Window mOwner;

        public SeniorGoodsCardSubChain()
        {
            // Default key until InitControl assigns the real one.
            mKey = new DBKey();
            InitializeComponent();
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aOwner"></param>
        public void InitControl(DBKey aKey, System.Windows.Window aOwner)
        {
            mKey = aKey;
            mOwner = aOwner;

            //文本
            TextBox_Title.GetDBKey = () => mKey;
            // Each text box gets getters rather than values; they capture this control, so they
            // return whatever mKey and mOwner hold when invoked.
            TextBox_Title.GetOwner = () => mOwner;

            TextBox_ProTitle1.GetDBKey = () => mKey;
            TextBox_ProTitle1.GetOwner = () => mOwner;
            TextBox_ProH11.GetDBKey = () => mKey;
            TextBox_ProH11.GetOwner = () => mOwner;
            TextBox_ProText11.GetDBKey = () => mKey;
            TextBox_ProText11.GetOwner = () => mOwner;
            TextBox_ProH12.GetDBKey = () => mKey;
            TextBox_ProH12.GetOwner = () => mOwner;
            TextBox_ProText12.GetDBKey = () => mKey;
            TextBox_ProText12.GetOwner = () => mOwner;
            TextBox_ProPrice1.GetDBKey = () => mKey;
            TextBox_ProPrice1.GetOwner = () => mOwner;
            // The first product's link is initialised with the arguments as passed, not through a
            // delegate.
            HttpUrlItem_ProUrl1.InitControl(aKey, aOwner);

            TextBox_ProTitle2.GetDBKey = () => mKey;
            TextBox_ProTitle2.GetOwner = () => mOwner;
            TextBox_ProH21.GetDBKey = () => mKey;
            TextBox_ProH21.GetOwner = () => mOwner;
            TextBox_ProText21.GetDBKey = () => mKey;
            TextBox_ProText21.GetOwner = () => mOwner;
            TextBox_ProH22.GetDBKey = () => mKey;
            TextBox_ProH22.GetOwner = () => mOwner;
            TextBox_ProText22.GetDBKey = () => mKey;
            TextBox_ProText22.GetOwner = () => mOwner;
            TextBox_ProPrice2.GetDBKey = () => mKey;
            TextBox_ProPrice2.GetOwner = () => mOwner;
            // Same as the first product's link; this one feeds ProUrl2.
            HttpUrlItem_ProUrl2.InitControl(aKey, aOwner);

            //图片
            ImageItem_PicImg1.GetDBKey = () => mKey;
            // ImageItem_PicImg1 is the first product's picture and ImageItem_PicImg2 the second's,
            // since GetDataModel maps them to ProPicImg1 and ProPicImg2.
            ImageItem_PicImg2.GetDBKey = () => mKey;

            //链接与图标
            UrlItem_ShowUrl.InitControl(aKey, aOwner);
            HttpUrlItem_VisitUrl.InitControl(aKey, aOwner);
        }
        /// <summary>
        /// 获取数据模型
        /// </summary> 
        /// <returns></returns>
        public MSeniorGoodsCardSubChain GetDataModel()
        {
            try
            {
                MSeniorGoodsCardSubChain xModel = new MSeniorGoodsCardSubChain();
                // The title is taken from the box's Text property and trimmed here, while the
                // product fields go through GetTextTrim.
                xModel.Title = this.TextBox_Title.Text.Trim();

                xModel.ShowUrl = UrlItem_ShowUrl.GetUrl();
                xModel.TargetUrl = HttpUrlItem_VisitUrl.GetUrl();
                xModel.ProTitle1 = TextBox_ProTitle1.GetTextTrim();
                xModel.ProH11 = TextBox_ProH11.GetTextTrim();
                xModel.ProText11 = TextBox_ProText11.GetTextTrim();
                xModel.ProH12 = TextBox_ProH12.GetTextTrim();
                xModel.ProText12 = TextBox_ProText12.GetTextTrim();
                xModel.ProPrice1 = TextBox_ProPrice1.GetTextTrim();
                // The product link comes from the URL item; the card's own URLs are filled
                // separately into ShowUrl and TargetUrl.
                xModel.ProUrl1 = HttpUrlItem_ProUrl1.GetUrl();
                xModel.ProPicImg1 = ImageItem_PicImg1.GetImagePath();
                xModel.ProTitle2 = TextBox_ProTitle2.GetTextTrim();
                xModel.ProH21 = TextBox_ProH21.GetTextTrim();
                xModel.ProText21 = TextBox_ProText21.GetTextTrim();
                xModel.ProH22 = TextBox_ProH22.GetTextTrim();
                xModel.ProText22 = TextBox_ProText22.GetTextTrim();
                xModel.ProPrice2 = TextBox_ProPrice2.GetTextTrim();
                xModel.ProUrl2 = HttpUrlItem_ProUrl2.GetUrl();
                xModel.ProPicImg2 = ImageItem_PicImg2.GetImagePath();


                return xModel;
            }
            catch (System.Exception aex)
            {
                // A failure in any of the reads above discards the partly filled model, logs under
                // the control's Name and returns null.
                Pro.Custom.Log.MyLog.Log.Print.Error(this.Name, aex);
                return null;
            }
        }
    }
}
