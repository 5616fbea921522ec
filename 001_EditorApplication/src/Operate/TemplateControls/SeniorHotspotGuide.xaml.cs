/*
 * Backs a form for editing an MSeniorHotspotGuide record: a title, description, picture, a show
 * URL and visit URL, and a three-by-three grid of heading and subpath texts, each group of three
 * with its own target URL. InitControl must run before the child controls need a key or owner
 * window, because it stores both in shared fields and wires the children to them. GetDataModel
 * then reads each child into a new model, trimming text, and returns null after logging if any
 * read throws.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Prilarix.Common;
using Pro.Common;

namespace Editor.Application.Operate.TemplateControls
{
    /// <summary>
    /// SeniorHotspotGuide.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorHotspotGuide : UserControl
    {
        /// <summary>
        /// Holds an empty DBKey until InitControl replaces it; the text box and image delegates
        /// read this field each time they are called, so reassigning it later changes what they
        /// see.
        /// </summary>
        public DBKey mKey = new DBKey();
        /// <summary>
        /// Stays null until InitControl sets it, so any text box owner delegate called earlier
        /// returns null.
        /// </summary>
        public Window mOwner = null;
        public SeniorHotspotGuide()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Text boxes get delegates that read the fields, while the URL items are handed aKey and
        /// aOwner directly, so only the text boxes and image follow a later change to mKey or
        /// mOwner.
        /// </summary>
        public void InitControl(DBKey aKey, Window aOwner)
        {
            this.mKey = aKey;
            this.mOwner = aOwner;

            // Returns the field as it is at call time, not the aKey value captured here.
            this.TextBox_Title.GetDBKey = () => { return mKey; };
            this.TextBox_Title.GetOwner = () => { return mOwner; };

            this.TextBox_DescText.GetDBKey = () => { return mKey; };
            this.TextBox_DescText.GetOwner = () => { return mOwner; };

            this.TextBox_H11.GetDBKey = () => { return mKey; };
            this.TextBox_H11.GetOwner = () => { return mOwner; };

            this.TextBox_H21.GetDBKey = () => { return mKey; };
            this.TextBox_H21.GetOwner = () => { return mOwner; };

            this.TextBox_H31.GetDBKey = () => { return mKey; };
            this.TextBox_H31.GetOwner = () => { return mOwner; };

            this.TextBox_SubpathText11.GetDBKey = () => { return mKey; };
            this.TextBox_SubpathText11.GetOwner = () => { return mOwner; };

            this.TextBox_SubpathText12.GetDBKey = () => { return mKey; };
            this.TextBox_SubpathText12.GetOwner = () => { return mOwner; };

            this.TextBox_SubpathText13.GetDBKey = () => { return mKey; };
            this.TextBox_SubpathText13.GetOwner = () => { return mOwner; };

            this.TextBox_SubpathText21.GetDBKey = () => { return mKey; };
            this.TextBox_SubpathText21.GetOwner = () => { return mOwner; };

            this.TextBox_SubpathText22.GetDBKey = () => { return mKey; };
            this.TextBox_SubpathText22.GetOwner = () => { return mOwner; };

            this.TextBox_SubpathText23.GetDBKey = () => { return mKey; };
            this.TextBox_SubpathText23.GetOwner = () => { return mOwner; };

            this.TextBox_SubpathText31.GetDBKey = () => { return mKey; };
            this.TextBox_SubpathText31.GetOwner = () => { return mOwner; };

            this.TextBox_SubpathText32.GetDBKey = () => { return mKey; };
            this.TextBox_SubpathText32.GetOwner = () => { return mOwner; };

            this.TextBox_SubpathText33.GetDBKey = () => { return mKey; };
            this.TextBox_SubpathText33.GetOwner = () => { return mOwner; };

            // The image item receives only a key getter; no owner is wired for it.
            this.ImageItem_PicImg.GetDBKey = () => { return mKey; };

            //URL组件初始化
            this.UrlItem_ShowUrl.InitControl(aKey, aOwner);
            // VisitUrl, not TargetUrl1, is the control whose value GetDataModel stores in the
            // model's TargetUrl.
            this.HttpUrlItem_VisitUrl.InitControl(aKey, aOwner);
            this.HttpUrlItem_TargetUrl1.InitControl(aKey, aOwner);
            this.HttpUrlItem_TargetUrl2.InitControl(aKey, aOwner);
            this.HttpUrlItem_TargetUrl3.InitControl(aKey, aOwner);
        }

        /// <summary>
        /// 获得表单的数据模型
        /// </summary>
        public MSeniorHotspotGuide GetDataModel()
        {
            // One try covers every read, so a failure in any child discards the whole model rather
            // than returning a partial one.
            try
            {
                MSeniorHotspotGuide aModel = new MSeniorHotspotGuide();
                // Title is read through Text and trimmed here, unlike the other text boxes, which
                // use GetTextTrim.
                aModel.Title = this.TextBox_Title.Text.Trim();
                aModel.DescText = this.TextBox_DescText.GetTextTrim();

                aModel.PicImg = this.ImageItem_PicImg.GetImagePath();

                aModel.ShowUrl = this.UrlItem_ShowUrl.GetUrl();
                aModel.TargetUrl = this.HttpUrlItem_VisitUrl.GetUrl();

                aModel.H11 = this.TextBox_H11.GetTextTrim();
                aModel.H21 = this.TextBox_H21.GetTextTrim();
                aModel.H31 = this.TextBox_H31.GetTextTrim();

                aModel.SubpathText11 = this.TextBox_SubpathText11.GetTextTrim();
                aModel.SubpathText12 = this.TextBox_SubpathText12.GetTextTrim();
                aModel.SubpathText13 = this.TextBox_SubpathText13.GetTextTrim();

                aModel.SubpathText21 = this.TextBox_SubpathText21.GetTextTrim();
                aModel.SubpathText22 = this.TextBox_SubpathText22.GetTextTrim();
                aModel.SubpathText23 = this.TextBox_SubpathText23.GetTextTrim();

                aModel.SubpathText31 = this.TextBox_SubpathText31.GetTextTrim();
                aModel.SubpathText32 = this.TextBox_SubpathText32.GetTextTrim();
                aModel.SubpathText33 = this.TextBox_SubpathText33.GetTextTrim();

                aModel.TargetUrl1 = this.HttpUrlItem_TargetUrl1.GetUrl();
                aModel.TargetUrl2 = this.HttpUrlItem_TargetUrl2.GetUrl();
                aModel.TargetUrl3 = this.HttpUrlItem_TargetUrl3.GetUrl();
                return aModel;
            }
            catch (Exception ex)
            {
                // Callers get null instead of an exception and must check for it before using the
                // model.
                Pro.Custom.Log.MyLog.Log.Print.Error(UIText.PageConvert.FormModelError, ex);
                return null;
            }

        }

    }
}
