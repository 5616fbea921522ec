/*
 * Drives a message-form preview. LoadIdea fills the title, description and a black tip line from
 * an EditHunterPreviewModel, clears the form only when it falls back to a default model, and
 * stores a string in the commit button's Tag. On click, the optional phone number is checked with
 * IsTelephone. The Tag is then treated as an address: it gets a scheme prefix if it has none, and
 * Process.Start opens it if it is a well-formed URI.
 */
using Editor.Application.CustomControls.JwTextBox;
using Editor.Domain.Common;
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Editor.Application.CustomControls.CustomControlEditHunter
{
    /// <summary>
    /// CustomControlEditHunter.xaml 的交互逻辑
    /// </summary>
    public partial class CustomControlDeitHunter : UserControl
    {
        public CustomControlDeitHunter()
        {
            InitializeComponent();
        }

        public void LoadIdea(EditHunterPreviewModel aModel)
        {
            try
            {
                if (aModel == null)
                {
                    aModel = new EditHunterPreviewModel();
                    aModel.SetDefaultValue();
                    ClearInput();
                }

                tb_title.Text = aModel.Title;
                tb_Desc.Text = aModel.Desc;

                // Inlines are cleared first so repeated loads replace the tip instead of appending
                // runs.
                tb_Tips.Inlines.Clear();
                var run = new Run("点击"+ aModel.Tips + "后，");
                run.Foreground = Brushes.Black;
                tb_Tips.Inlines.Add(run);

                // btn_Commit_Click later reads this Tag as the address it tries to open.
                btn_Commit.Tag = "留言信息";//设置事件参数名称


                PreviewHelper.SetTitle(aModel.Title, tb_title);
                PreviewHelper.SetDesc(aModel.Desc, tb_Desc);
                PreviewHelper.SetUrl(aModel.ShowUrl, aModel.TargetUrl, TextBlock_ShowUrl);
            }
            catch (Exception proctorExc)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error("读取猎犬留言预览异常：", proctorExc);
            }
        }
        private void btn_Commit_Click(object a, RoutedEventArgs b)
        {
            // Old warnings are cleared on every click; an empty phone field passes, and only
            // non-empty invalid input stops the click.
            tb_RedTips.Inlines.Clear();

            if (!string.IsNullOrWhiteSpace(tb_PhoneNum.Text) && !IsTelephone(tb_PhoneNum.Text))
            {
                var run5 = new Run(" 无效的手机号");
                run5.Foreground = new SolidColorBrush(Colors.Red);
                tb_RedTips.Inlines.Add(run5);
                return;
            }

            //地址不规范，自动补全
            if (!string.IsNullOrEmpty(Convert.ToString(((Button)a).Tag)) && !((Button)a).Tag.ToString().StartsWith("https://") && !((Button)a).Tag.ToString().StartsWith("http://"))
            {
                ((Button)a).Tag = "https://" + ((Button)a).Tag.ToString();
            }
            //网址格式检查、打跳转
            if (!string.IsNullOrEmpty(Convert.ToString(((Button)a).Tag))
                && Uri.IsWellFormedUriString(((Button)a).Tag.ToString(), UriKind.RelativeOrAbsolute))
            {
                try
                {
                    Process.Start(((Button)a).Tag.ToString());
                }
                catch (Exception proctorExc)
                {
                    Pro.Custom.Log.MyLog.Log.Print.Error(proctorExc);
                }

            }
        }
        /// <summary>
        /// Accepts exactly 11 digits starting with 1: "12345678901" matches, while ten digits or
        /// any space or dash fails.
        /// </summary>
        public bool IsTelephone(string str_telephone)
        {
            //电话格式: '1'开头后续数字0-9组成，总长11位
            return Regex.IsMatch(str_telephone, @"^1[0-9]\d{9}$");
        }

        /// <summary>
        /// Called from LoadIdea only when it substitutes a default model, so a real model leaves
        /// typed input in place.
        /// </summary>
        public void ClearInput()
        {
            tb_PhoneNum.Text = "";
            tb_Name.Text = "";
            tb_Problem.Text = "";
        }
    }
}
