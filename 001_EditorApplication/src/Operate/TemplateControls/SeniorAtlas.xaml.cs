/*
 * Edits an MSeniorAtlas template made of a title, a description text, three images, a display URL
 * and a target URL. The host calls InitControl with a DBKey and owner window to wire the child
 * editors. GetDataModel then reads every child into a new model, and returns null after logging if
 * any read throws.
 */
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;

namespace Editor.Application.Operate.TemplateControls
{
    /// <summary>
    /// SeniorAtlas.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorAtlas : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// The child text boxes and image items get delegates that read this field each time they
        /// are called, so reassigning it after InitControl changes the key they see.
        /// </summary>
        public DBKey mKey;
        public System.Windows.Window mOwner;

        public SeniorAtlas()
        {
            // Gives the key a default before InitializeComponent runs; InitControl replaces it.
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

            //图片
            ImageItem_PicImg1.GetDBKey = () => mKey;
            // Image items get only a key delegate; unlike the text boxes, they are given no owner
            // window.
            ImageItem_PicImg2.GetDBKey = () => mKey;
            ImageItem_PicImg3.GetDBKey = () => mKey;

            //链接与图标
            UrlItem_ShowUrl.InitControl(aKey, aOwner);
            // URL items are initialised with the arguments themselves rather than delegates, so a
            // later change to mKey or mOwner does not reach them.
            HttpUrlItem_VisitUrl.InitControl(aKey, aOwner);
        }


        /// <summary>
        /// 获取数据模型
        /// </summary>
        /// <returns></returns>
        public MSeniorAtlas GetDataModel()
        {
            try
            {
                MSeniorAtlas xModel = new MSeniorAtlas();
                xModel.Title = TextBox_Title.GetTextTrim();
                xModel.DescText = TextBox_DescText.GetTextTrim();

                xModel.ShowUrl = UrlItem_ShowUrl.GetUrl();
                xModel.TargetUrl = HttpUrlItem_VisitUrl.GetUrl();
                xModel.PicImg1 = ImageItem_PicImg1.GetImagePath();
                xModel.PicImg2 = ImageItem_PicImg2.GetImagePath();
                xModel.PicImg3 = ImageItem_PicImg3.GetImagePath();

                return xModel;
            }
            catch (System.Exception aex)
            {
                // Any exception while reading a child is logged under the control's Name and turns
                // into a null result, so callers must check for null.
                Pro.Custom.Log.MyLog.Log.Print.Error(this.Name, aex);
                return null;
            }
        }
    }
}
