/*
 * Edits an MSeniorHeaderAtlas template made of a title, a description, three extra texts, three
 * images, a display URL and a target URL. The host calls InitControl with a DBKey and owner
 * window. Text boxes then get delegates that read the current fields, image items get only a key
 * delegate, and URL items get the values directly. GetDataModel collects all of them into a new
 * model and returns null after logging if any read throws.
 */
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;

namespace Editor.Application.Operate.TemplateControls
{
    /// <summary>
    /// SeniorHeaderAtlas.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorHeaderAtlas : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Shared by every text box and image item through delegates, so a later reassignment is
        /// seen by them but not by the URL items.
        /// </summary>
        public DBKey mKey;
        public System.Windows.Window mOwner;

        public SeniorHeaderAtlas()
        {
            // Default key, replaced by InitControl.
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
            TextBox_Title.GetOwner = () => mOwner;
            TextBox_DescText.GetDBKey = () => mKey;
            TextBox_DescText.GetOwner = () => mOwner;
            // The three numbered boxes fill Text1 to Text3 of the model in the same order.
            TextBox_Text1.GetDBKey = () => mKey;
            TextBox_Text1.GetOwner = () => mOwner;
            TextBox_Text2.GetDBKey = () => mKey;
            TextBox_Text2.GetOwner = () => mOwner;
            TextBox_Text3.GetDBKey = () => mKey;
            TextBox_Text3.GetOwner = () => mOwner;

            //图片
            ImageItem_PicImg1.GetDBKey = () => mKey;
            ImageItem_PicImg2.GetDBKey = () => mKey;
            ImageItem_PicImg3.GetDBKey = () => mKey;

            //链接与图标
            UrlItem_ShowUrl.InitControl(aKey, aOwner);
            HttpUrlItem_VisitUrl.InitControl(aKey, aOwner);
        }

        /// <summary>
        /// 获取数据模型
        /// </summary> 
        /// <returns></returns>
        public MSeniorHeaderAtlas GetDataModel()
        {
            try
            {
                MSeniorHeaderAtlas xModel = new MSeniorHeaderAtlas();
                // Title and description are trimmed from the Text property here, while Text1 to
                // Text3 use GetTextTrim.
                xModel.Title = TextBox_Title.Text.Trim();
                xModel.DescText = TextBox_DescText.Text.Trim();

                xModel.ShowUrl = UrlItem_ShowUrl.GetUrl();
                xModel.TargetUrl = HttpUrlItem_VisitUrl.GetUrl();
                xModel.Text1 = TextBox_Text1.GetTextTrim();
                xModel.Text2 = TextBox_Text2.GetTextTrim();
                xModel.Text3 = TextBox_Text3.GetTextTrim();
                // Image items yield a path, not image data, for each of the three picture slots.
                xModel.PicImg1 = ImageItem_PicImg1.GetImagePath();
                xModel.PicImg2 = ImageItem_PicImg2.GetImagePath();
                xModel.PicImg3 = ImageItem_PicImg3.GetImagePath();

                return xModel;
            }
            catch (System.Exception aex)
            {
                // Any exception from the reads above is logged with the control's Name and yields
                // null instead of a partial model.
                Pro.Custom.Log.MyLog.Log.Print.Error(this.Name, aex);
                return null;
            }
        }
    }
}
