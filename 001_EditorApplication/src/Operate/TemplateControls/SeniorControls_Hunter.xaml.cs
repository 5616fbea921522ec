/*
 * Edits a hunter block made of a title, a description, a show URL, a target URL and an H11 text
 * field. InitControl stores the database key and owner and hands them to the children.
 * GetDataModel copies the trimmed texts and the URLs into a new MSeniorHunter, and logs and
 * returns null if any getter throws.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;

namespace Editor.Application.Operate.TemplateControls
{
    /// <summary>
    /// SeniorControls_Hunter.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorHunter : UserControl
    {
        public SeniorHunter()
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

            // The text boxes get delegates that read mKey and mOwner at call time. The two URL
            // items below receive the argument values once.
            this.TextBox_Title.GetDBKey = new Func<DBKey>(() => { return mKey; });
            this.TextBox_Title.GetOwner = new Func<Window>(() => { return mOwner; });
            this.TextBox_DescText.GetDBKey = new Func<DBKey>(() => { return mKey; });
            this.TextBox_DescText.GetOwner = new Func<Window>(() => { return mOwner; });
            this.TextBox_H11.GetDBKey = new Func<DBKey>(() => { return mKey; });
            this.TextBox_H11.GetOwner = new Func<Window>(() => { return mOwner; });

            this.UrlItem_ShowUrl.InitControl(aKey, aOwner);
            this.UrlItem_VisitUrl.InitControl(aKey, aOwner);
        }

        /// <summary>
        /// 获取数据模型
        /// </summary>
        /// <returns></returns>
        public MSeniorHunter GetDataModel()
        {
            // A failure in any getter discards the whole model, so callers must handle a null
            // result.
            try
            {
                MSeniorHunter aModel = new MSeniorHunter();
                aModel.Title = this.TextBox_Title.GetTextTrim();
                aModel.DescText = this.TextBox_DescText.GetTextTrim();

                aModel.ShowUrl = this.UrlItem_ShowUrl.GetUrl();
                aModel.TargetUrl = this.UrlItem_VisitUrl.GetUrl();

                aModel.H11 = this.TextBox_H11.GetTextTrim();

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
